/*
 * Converts the AdvancedConferenceType.TYPE enum to and from lowercase text names. Any name that
 * GetNameFromType produces parses back to the same value through GetTypeFromName.
 */
namespace SparkManager
{
    public class AdvancedConferenceType
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            MXCONFERENCE = 1,
            MMCSCONFERENCE = 2,
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.MXCONFERENCE:
                    return "mxconference";
                case TYPE.MMCSCONFERENCE:
                    return "mmcsconference";
                // UNDEFINED, and any cast value that is not listed, produce an empty string.
                default: 
                    return "";
            }
        }

        public static TYPE GetTypeFromName(string sName)
        {
            // The comparison is case-sensitive, so "MXConference" falls through to UNDEFINED, and
            // a null name throws.
            if (sName.CompareTo("mxconference") == 0)
            {
                return TYPE.MXCONFERENCE;
            }
            else if (sName.CompareTo("mmcsconference") == 0)
            {
                return TYPE.MMCSCONFERENCE;
            }

            return TYPE.UNDEFINED;
        }
    }
}
