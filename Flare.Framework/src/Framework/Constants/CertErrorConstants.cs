using System.Collections.Generic;
using SparkManager;

namespace Flare.Framework.Constants
{
    /// <summary>
    /// The engine's certificate error codes, with the title shown for each at login and the
    /// message shown when instant messaging fails with one.
    /// </summary>
    public static class CertErrorConstants
    {
        private static readonly Dictionary<ReturnCode, string> errorTitles = new Dictionary<ReturnCode, string>
        {
            { ReturnCode.RC_CERT_FAIL, "Certificate verification failed" },
            { ReturnCode.RC_CERT_UNTRUSTED, "Untrusted certificate" },
            { ReturnCode.RC_CERT_DISTRUST, "Distrusted certificate" },
            { ReturnCode.RC_CERT_EXPIRED, "Expired certificate" },
            { ReturnCode.RC_CERT_REVOKED, "Revoked certificate" },
            { ReturnCode.RC_CERT_MALFORMED, "Malformed certificate" },
            { ReturnCode.RC_CERT_PURPOSE, "Certificate purpose mismatch" },
            { ReturnCode.AppCertificateRevocationCheckFail, "Certificate revocation check failed" },
        };

        private static readonly Dictionary<ReturnCode, string> imErrorMessages = new Dictionary<ReturnCode, string>
        {
            { ReturnCode.RC_CERT_FAIL, "Instant messaging is unavailable: a server certificate failed to verify." },
            { ReturnCode.RC_CERT_UNTRUSTED, "Instant messaging is unavailable: the server certificate is not trusted." },
            { ReturnCode.RC_CERT_DISTRUST, "Instant messaging is unavailable: the server certificate is distrusted." },
            { ReturnCode.RC_CERT_EXPIRED, "Instant messaging is unavailable: the server certificate has expired." },
            { ReturnCode.RC_CERT_REVOKED, "Instant messaging is unavailable: the server certificate was revoked." },
            { ReturnCode.RC_CERT_MALFORMED, "Instant messaging is unavailable: the server certificate is malformed." },
            { ReturnCode.RC_CERT_PURPOSE, "Instant messaging is unavailable: the server certificate has the wrong purpose." },
        };

        /// <summary>
        /// Login return codes that are certificate errors, with their titles.
        /// </summary>
        public static Dictionary<ReturnCode, string> ErrorTitles
        {
            get { return errorTitles; }
        }

        /// <summary>
        /// Instant message status codes that are certificate errors, with their messages.
        /// </summary>
        public static Dictionary<ReturnCode, string> ImErrorMessages
        {
            get { return imErrorMessages; }
        }
    }
}
