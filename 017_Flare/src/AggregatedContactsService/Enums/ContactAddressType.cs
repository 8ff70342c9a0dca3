namespace Flare.AggregatedContactsService.Enums
{
    /// <summary>
    /// Unspecified is the default value and matches IContact.UnspecifiedAddresses.
    /// </summary>
    public enum ContactAddressType
    {
        Unspecified,
        Phone,
        Email,
        Chat
    }
}
