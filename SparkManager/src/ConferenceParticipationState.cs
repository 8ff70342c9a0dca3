/*
 * Converts participation states to and from lowercase names. ADDED and ENTERED share the value of
 * CONNECTED, so the enum holds three distinct values and only two of them have names.
 */
namespace SparkManager
{
    public class ConferenceParticipationState
    {
        
        public enum TYPE
        {
            UNDEFINED = 0,
            CONNECTING = 1,
            CONNECTED = 2,
            ADDED = CONNECTED,
            ENTERED = CONNECTED
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.CONNECTING:
                    return "connecting";
                // ADDED and ENTERED also match this case and print as "connected". Parsing that
                // name back gives 2, which equals all three.
                case TYPE.CONNECTED:
                    return "connected";
                default: 
                    return "";
            }
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("connecting") == 0)
            {
                return TYPE.CONNECTING;
            }
            else if (sName.CompareTo("connected") == 0)
            {
                return TYPE.CONNECTED;
            }

            return TYPE.UNDEFINED;
        }
    }
}
