/*
 * Converts between the TYPE log levels and their upper-case text names, in both directions.
 * GetNameFromType and GetTypeFromName use the same spellings, so a name produced by one is mapped
 * back to the same level by the other. Text that matches no name becomes UNDEFINED.
 */
namespace SparkManager
{
    /// <summary>
    /// this class handles LOGs levels 
    /// </summary>
    public class LogLevel
    {
        /// <summary>
        /// Levels allowed
        /// </summary>
        public enum TYPE
        {
            /// <summary>
            /// UNDEFINED is declared first, so it has the value 0 and is the default for an unset
            /// TYPE field. It is also what GetTypeFromName returns for unrecognised text. The later
            /// members take the values 1 through 8 in declared order.
            /// </summary>
            UNDEFINED,
            EMERGENCY,
            ALERT,
            CRITICAL,
            ERROR,
            WARNING,
            NOTICE,
            DEBUG,
            DEBUGH
        }

        /// <summary>
        /// gets log level string Name
        /// </summary>
        /// <param name="eType">log level</param>
        /// <returns>item string</returns>
        public static string GetNameFromType(LogLevel.TYPE eType)
        {
            // Each named level returns its identifier spelled exactly. UNDEFINED, or any integer
            // cast to TYPE outside the declared members, falls to the default case and yields an
            // empty string.
            switch (eType)
            {
            case LogLevel.TYPE.EMERGENCY:
                return "EMERGENCY";
            case LogLevel.TYPE.ALERT:
                return "ALERT";
            case LogLevel.TYPE.CRITICAL:
                return "CRITICAL";
            case LogLevel.TYPE.ERROR:
                return "ERROR";
            case LogLevel.TYPE.WARNING:
                return "WARNING";
            case LogLevel.TYPE.NOTICE:
                return "NOTICE";
            case LogLevel.TYPE.DEBUG:
                return "DEBUG";
            case LogLevel.TYPE.DEBUGH:
                return "DEBUGH";
            default:
                return "";
            }

        }

        /// <summary>
        /// gets log level Type
        /// </summary>
        /// <param name="sName">type name</param>
        /// <returns>item type</returns>
        public static LogLevel.TYPE GetTypeFromName(string sName)
        {
            // CompareTo uses a culture-sensitive, case-sensitive comparison of the whole string,
            // so "debug" does not match. A null sName throws instead of returning UNDEFINED.
            if (sName.CompareTo("EMERGENCY") == 0)
            {
                return LogLevel.TYPE.EMERGENCY;
            }
            else if (sName.CompareTo("ALERT") == 0)
            {
                return LogLevel.TYPE.ALERT;
            }
            else if (sName.CompareTo("CRITICAL") == 0)
            {
                return LogLevel.TYPE.CRITICAL;
            }
            else if (sName.CompareTo("ERROR") == 0)
            {
                return LogLevel.TYPE.ERROR;
            }
            else if (sName.CompareTo("WARNING") == 0)
            {
                return LogLevel.TYPE.WARNING;
            }
            else if (sName.CompareTo("NOTICE") == 0)
            {
                return LogLevel.TYPE.NOTICE;
            }
            else if (sName.CompareTo("DEBUG") == 0)
            {
                // Because the whole string is compared, "DEBUGH" never stops at this DEBUG branch
                // even though it shares the prefix.
                return LogLevel.TYPE.DEBUG;
            }
            else if (sName.CompareTo("DEBUGH") == 0)
            {
                return LogLevel.TYPE.DEBUGH;
            }

            // Empty or unknown names land here, so GetTypeFromName(GetNameFromType(UNDEFINED))
            // returns UNDEFINED.
            return LogLevel.TYPE.UNDEFINED;
        }
    }
}
