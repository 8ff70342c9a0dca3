using System;

namespace Flare.Framework.Utility
{
    /// <summary>
    /// Comparisons of SIP addresses that ignore the scheme ("sip:", "sips:", "tel:") and case.
    /// </summary>
    public static class SipUriUtil
    {
        private static readonly string[] Schemes = { "sips:", "sip:", "tel:" };

        /// <summary>
        /// Whether uri ends with handle, e.g. "sip:1234@example.com" ends with "1234@example.com"
        /// and with "SIP:1234@Example.com". Empty or null values never match.
        /// </summary>
        public static bool DoesEndWith(string uri, string handle)
        {
            if (string.IsNullOrEmpty(uri) || string.IsNullOrEmpty(handle))
            {
                return false;
            }

            return StripScheme(uri).EndsWith(StripScheme(handle), StringComparison.OrdinalIgnoreCase);
        }

        private static string StripScheme(string uri)
        {
            string trimmed = uri.Trim();
            foreach (string scheme in Schemes)
            {
                if (trimmed.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                {
                    return trimmed.Substring(scheme.Length);
                }
            }
            return trimmed;
        }
    }
}
