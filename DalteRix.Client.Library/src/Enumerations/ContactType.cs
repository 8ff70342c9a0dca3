namespace DalteRix.Client.Library.Enumerations
{
    /// <summary>
    /// The source a contact comes from.
    /// </summary>
    public enum ContactType
    {
        Local,
        Unified,
        Unity,
        Outlook,
        AcsContact,
        PpmContact,
        SipContact,
        IPOfficePersonal,
        OneXCDConsolidated,
        OneXCDDomain
    }
}
