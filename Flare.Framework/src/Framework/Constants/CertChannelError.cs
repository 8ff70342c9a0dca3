/*
 * Five channels, valued 0 to 4; the default value is SM_connection.
 */
namespace Flare.Framework.Constants
{
    public enum CertChannelError
    {
        SM_connection,
        APS_Presence_Connect,
        XMPP_connection,
        LDAP_connection,
        PPM_connection,
    }
}
