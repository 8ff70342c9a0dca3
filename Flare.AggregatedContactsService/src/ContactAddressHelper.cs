namespace Flare.AggregatedContactsService
{
    using System;
    using System.Text.RegularExpressions;

    using Flare.AggregatedContactsService.Constants;

    /// <summary>
    /// AggregatedContactsHelp for manipulating endpoints from contacts.
    /// </summary>
    public static class ContactAddressHelper
    {
        /// <summary>
        /// Remove anything we don't need from the address
        /// </summary>
        /// <param name="address">
        /// The address to be cleaned.
        /// </param>
        /// <returns>
        /// The cleaned address.
        /// </returns>
        public static string FormatAddress(this string address)
        {
            // Only the general trimming is applied; unlike phone formatting, the domain part and
            // punctuation are kept.
            TrimAddress(ref address);

            return address;
        }

        /// <summary>
        /// Formats the phone address.
        /// </summary>
        /// <param name="address">The address to be formatted.</param>
        /// <returns>The formatted address.</returns>
        public static string FormatPhoneAddress(string address)
        {
            TrimPhoneAddress(ref address);

            return address;
        }

        /// <summary>
        /// Removes any addresses longer that the maxLength from the end.
        /// </summary>
        /// <param name="address">
        /// The supplied address.
        /// </param>
        /// <param name="maxLength">
        /// The max number of digits we want to keep.
        /// </param>
        public static void TrimLeadingChars(ref string address, int maxLength)
        {
            // Keeps the last maxLength characters. For example "0044201234" with maxLength 6
            // becomes "201234". A negative maxLength leaves the address unchanged.
            if (maxLength >= 0 && address.Length > maxLength)
            {
                var firstCharToMitigateFrom = address.Length - maxLength;
                address = address.Substring(firstCharToMitigateFrom, maxLength);
            }
        }

        /// <summary>
        /// The remove domain.
        /// </summary>
        /// <param name="address">
        /// The address.
        /// </param>
        public static void TrimDomain(ref string address)
        {
            var domainDelimiter = address.IndexOf("@", StringComparison.Ordinal);
            if (domainDelimiter > -1)
            {
                // Everything from the first "@" onward is dropped, so "1234@host" becomes "1234".
                address = address.Remove(domainDelimiter);
            }
        }

        /// <summary>
        /// Removes any leading '+' (plus) character from an address.
        /// </summary>
        /// <param name="address">The address to trim the plus character from.</param>
        public static void TrimLeadingPlus(ref string address)
        {
            if (address.StartsWith("+"))
            {
                address = address.Remove(0, 1);
            }
        }

        /// <summary>
        /// Trims the address.
        /// </summary>
        /// <param name="address">The address.</param>
        public static void TrimAddress(ref string address)
        {
             // SIP: addresses
            if (address.Contains("sip:") || address.Contains("sips:"))
            {
                // The prefix removal relies on regex patterns defined in the constants class; the
                // Contains check only avoids running them on addresses without a prefix.
                address = AggregatedContactsServiceConstants.EndpointSipPrefixFilterRegex.Replace(address, string.Empty);
            }

            // XMPP: addresses
            if (address.Contains("xmpp:"))
            {
                address = AggregatedContactsServiceConstants.EndpointXmppPrefixFilterRegex.Replace(address, string.Empty);
            }

            // //ext=
            int delimiter;
            // ";avext=" is cut before ";ext=", and each cut removes everything after the marker,
            // so later parameters go with it.
            if (address.Contains(";avext="))
            {
                delimiter = address.IndexOf(";avext=");
                if (delimiter > -1)
                {
                    address = address.Substring(0, delimiter);
                }
            }

            if (address.Contains(";ext="))
            {
                delimiter = address.IndexOf(";ext=");
                if (delimiter > -1)
                {
                    address = address.Substring(0, delimiter);
                }
            }   

            // Remove "/commport=voice" segment from SIP address (MES addresses).
            if (address.Contains("/"))
            {
                // Everything from the first "/" is dropped, so this also cuts any other address
                // that contains a slash.
                delimiter = address.IndexOf("/");
                if (delimiter > -1)
                {
                    address = address.Substring(0, delimiter);
                }
            }
        }

        /// <summary>
        /// Trims the phone address.
        /// </summary>
        /// <param name="address">The address.</param>
        public static void TrimPhoneAddress(ref string address)
        {
            // Order matters: the prefix and parameters come off first, then the domain, so
            // "sip:123@host;ext=4" becomes "123".
            TrimAddress(ref address);
            TrimDomain(ref address);

            // Remove (,),-,<space>,<tab> and ".".
            var addressRegex = new Regex("(\\()|(\\))|(\\-)|(\\.)|\\s|\\t");
            address = addressRegex.Replace(address, string.Empty);
            // A lone "+" left after stripping punctuation counts as empty, so Add rejects it.
            if (address == "+")
            {
                address = string.Empty;
            }
        }

        /// <summary>
        /// The truncate comma.
        /// </summary>
        /// <param name="address">
        /// The address.
        /// </param>
        public static void TruncateComma(ref string address)
        {
            var commaDelimiter = address.IndexOf(",", StringComparison.Ordinal);
            if (commaDelimiter > -1)
            {
                address = address.Remove(commaDelimiter);
            }
        }

        /// <summary>
        /// Determines if the specified address is dialable.
        /// </summary>
        /// <param name="address">Address to verify dialablity.</param>
        /// <returns>True if the address can be dialed.</returns>
        public static bool IsDialable(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                return false;
            }

            TrimPhoneAddress(ref address);
            // The plus is removed before parsing, so "+1 (555) 010" is read as "1555010".
            TrimLeadingPlus(ref address);

            if (!string.IsNullOrEmpty(address))
            {
                double result;
                // Any text double.TryParse accepts counts as dialable, and parsing follows the
                // current culture.
                return double.TryParse(address, out result);
            }

            return false;
        }
    }
}
