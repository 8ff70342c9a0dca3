/*
 * Translates a conference resource state to and from the strings active, monitor and idle.
 * Unrecognised input in either direction ends up as UNDEFINED or as an empty string.
 */
namespace SparkManager
{
    public class ConferenceResourceState
    {
        
        public enum TYPE
        {
            UNDEFINED = 0,
            ACTIVE = 1,
            MONITOR = 2,
            IDLE = 3,
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.ACTIVE:
                    return "active";
                case TYPE.MONITOR:
                    return "monitor";
                case TYPE.IDLE:
                    return "idle";
                default: 
                    return "";
            }
        }

        public static TYPE GetTypeFromName(string sName)
        {
            // The tests run in order and stop at the first exact, case-sensitive match. A null
            // argument throws instead of returning UNDEFINED.
            if (sName.CompareTo("active") == 0)
            {
                return TYPE.ACTIVE;
            }
            else if (sName.CompareTo("monitor") == 0)
            {
                return TYPE.MONITOR;
            }
            else if (sName.CompareTo("idle") == 0)
            {
                return TYPE.IDLE;
            }

            return TYPE.UNDEFINED;
        }
    }
}
