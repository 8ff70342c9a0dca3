/*
 * Maps conference participant roles to and from lowercase names, one fixed string per role.
 * UNDEFINED stands for both an unset value and any name that is not recognised.
 */
namespace SparkManager
{
    public class ConferenceParticipantType
    {
        
        public enum TYPE
        {
            UNDEFINED = 0,
            PARTICIPANT = 1,
            MODERATOR = 2,
            PRESENTER = 3,
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.PARTICIPANT:
                    return "participant";
                case TYPE.MODERATOR:
                    return "moderator";
                case TYPE.PRESENTER:
                    return "presenter";
                // UNDEFINED has no name, so it comes back as an empty string, as does any
                // out-of-range cast.
                default: 
                    return "";
            }
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("participant") == 0)
            {
                return TYPE.PARTICIPANT;
            }
            else if (sName.CompareTo("moderator") == 0)
            {
                return TYPE.MODERATOR;
            }
            else if (sName.CompareTo("presenter") == 0)
            {
                return TYPE.PRESENTER;
            }

            // Any other text, including the empty string, ends here, which lets UNDEFINED survive
            // a round trip through its empty name.
            return TYPE.UNDEFINED;
        }
    }
}
