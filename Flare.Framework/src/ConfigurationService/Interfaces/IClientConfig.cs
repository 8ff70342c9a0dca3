/*
 * Read-write client settings: credentials and extension, server, and a port held as a string
 * rather than a number. It also holds application, bridge and address identifiers, contact and
 * video flags, transfer, MWI and conference switches, a conference server address, and
 * ResetValues.
 */
namespace Flare.ConfigurationService.Interfaces
{
    public interface IClientConfig
    {
        string UserName { get; set; }

        string Extension { get; set; }

        string Password { get; set; }

        string Server { get; set; }

        string Port { get; set; }

        string ApplicationID { get; set; }

        string BridgeNumber { get; set; }

        string IpoIpAddress { get; set; }

        string VMCollect { get; set; }
        
        bool ObtainContactsFromIPO { get; set; }

        bool IsVideoCapable { get; set; }

        bool IsVideo { get; set; }

        bool IsConnectedWithOneXP { get; set; }

        bool IsBasicUser { get; set; }

        bool LoggedinOneXPOnce { get; set; }

        bool IsTransferEnabled { get; set; }

        bool IsExtendedMWIEnabled { get; set; }
        
        bool IsConferenceEnabled { get; set; }
        
        string ConferenceServerAddress { get; set; }

        void ResetValues();
    }
}
