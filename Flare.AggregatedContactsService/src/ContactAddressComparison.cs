namespace Flare.AggregatedContactsService
{
    using Flare.AggregatedContactsService.Interfaces;

    /// <summary>
    /// To track a options as to what parts of the contact is used to compare
    /// when comparing 2 contacts to see if they match. 
    /// </summary>
    public enum ContactAddressComparison
    {
        /// <summary>
        /// When comparing contacts, compare upto and including the addresstype and addresssubtype as well as the unformatted addresses
        /// </summary>
        CompareAll,
        
        /// <summary>
        /// When comparing contacts, compare everything except the address unformatted.
        /// </summary>
        IngoreAddressUnformatted,
        
        /// <summary>
        /// When comparing contacts, compare the addresstype only.
        /// </summary>
        IgnoreAddressUnformattedAndAddressSubtype,
        
        /// <summary>
        /// When comparing contacts, compare the addresstype and address unformatted only. 
        /// </summary>
        CompareAddressOnly
    }
}
