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
        Chat,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Sip
    }
}
