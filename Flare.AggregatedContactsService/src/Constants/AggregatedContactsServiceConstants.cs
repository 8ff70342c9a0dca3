namespace Flare.AggregatedContactsService.Constants
{
    using System.Text.RegularExpressions;

    /// <summary>
    /// Constants of the contacts service: directory names, search limits and address filters.
    /// </summary>
    public static class AggregatedContactsServiceConstants
    {
        /// <summary>
        /// Directory names in a search request; they are the engine's names of the contact data sources.
        /// </summary>
        public const string DirectoryPpm = "ppm";

        public const string DirectoryOutlook = "outlook";

        public const string DirectoryLdap = "ldap";

        /// <summary>
        /// Separates the directory names in a search request.
        /// </summary>
        public const char ListDelimiter = ',';

        /// <summary>
        /// Largest number of results asked for in a directory search.
        /// </summary>
        public const int MaxSearchResults = 50;

        /// <summary>
        /// Matches the "sip:" or "sips:" scheme of an address.
        /// </summary>
        public static readonly Regex EndpointSipPrefixFilterRegex = new Regex("sips?:", RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches the "xmpp:" scheme of an address.
        /// </summary>
        public static readonly Regex EndpointXmppPrefixFilterRegex = new Regex("xmpp:", RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches what is not part of an endpoint's URI: the angle brackets, the scheme and the parameters,
        /// so "&lt;sip:1234@example.com;avext=1&gt;" becomes "1234@example.com".
        /// </summary>
        public static readonly Regex EndpointUriFilterRegex = new Regex("(^\\s*<)|(^\\s*<?(sips?|tel):)|([;>].*$)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Matches what is not part of an endpoint's handle: the scheme, the domain and the parameters, so
        /// "sip:1234@example.com;avext=1" becomes "1234".
        /// </summary>
        public static readonly Regex EndpointUriHandleFilterRegex = new Regex("(^\\s*<?(sips?|tel):)|([@;>].*$)", RegexOptions.IgnoreCase);
    }
}
