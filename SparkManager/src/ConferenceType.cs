/*
 * Converts a conference type to and from lowercase names. UNDEFINED means no type at all, while
 * UNKNOWN is a real value with its own name.
 */
namespace SparkManager
{
    public class ConferenceType
    {
        
        public enum TYPE
        {
            UNDEFINED = 0,
            UNKNOWN = 1,
            BASIC = 2,
            ADVANCED = 3,
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                // UNKNOWN (1) gets its own name, "unknown", and parses back to 1. Only UNDEFINED
                // (0) maps to the empty string.
                case TYPE.UNKNOWN:
                    return "unknown";
                case TYPE.BASIC:
                    return "basic";
                case TYPE.ADVANCED:
                    return "advanced";
                default: 
                    return "";
            }
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("unknown") == 0)
            {
                return TYPE.UNKNOWN;
            }
            else if (sName.CompareTo("basic") == 0)
            {
                return TYPE.BASIC;
            }
            else if (sName.CompareTo("advanced") == 0)
            {
                return TYPE.ADVANCED;
            }

            return TYPE.UNDEFINED;
        }
    }
}
