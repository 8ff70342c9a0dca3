/*
 * Keys for messages about connectivity, presence and IM availability, and failure to add a
 * contact.
 */
namespace Flare.OnexPService.Enums
{
    public enum IPOfficeMessages
    {
        MessagePresenceIMNotAvailable,
        MessageOneXPConnectivityRestored,
        MessageUnabletoConnecttoOnexP,
        MessageOneXPConnectivityLost,
        MessageUnabletoAddContactIPOffice
    }
}
