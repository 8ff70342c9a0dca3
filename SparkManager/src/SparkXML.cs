/*
 * Pairs each of seven enums with string spellings through the same two static methods in every
 * class: a switch from member to string and an if-else chain from string back to member. Casing
 * differs between classes: upper case for push messages and priorities, PascalCase for video idle
 * reasons, lower or snake case elsewhere. Every comparison is exact. ServiceAvailabilityStatus and
 * VideoIdleReason also declare members with no spelling, plus aliases that share a number with a
 * spelled member, and both of these affect what the lookups return.
 */
using System;

namespace SparkManager
{
    // SPARK XML Types
    public class InfoType
    {
        /// <summary>
        /// UNDEFINED has no case and falls to the empty string. UNKNOWN is a separate member with
        /// its own spelling "unknown".
        /// </summary>
        public static String GetNameFromType(InfoType.TYPE eType)
        {
            switch (eType)
            {
                case InfoType.TYPE.UNKNOWN:
                    return "unknown";
                case InfoType.TYPE.MEDIA_CONTROL:
                    return "media_control";
                case InfoType.TYPE.SPARK_XML:
                    return "spark_xml";
                case InfoType.TYPE.IPTML:
                    return "iptml";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// "unknown" gives UNKNOWN (1), while an unmatched string, including the empty string,
        /// gives UNDEFINED (0). Callers can therefore tell a declared-unknown value apart from an
        /// unrecognised one.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("unknown") == 0)
            {
                return TYPE.UNKNOWN;
            }
            else if (sName.CompareTo("media_control") == 0)
            {
                return TYPE.MEDIA_CONTROL;
            }
            else if (sName.CompareTo("spark_xml") == 0)
            {
                return TYPE.SPARK_XML;
            }
            else if (sName.CompareTo("iptml") == 0)
            {
                return TYPE.IPTML;
            }
            return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            UNDEFINED,
            UNKNOWN,
            MEDIA_CONTROL,
            SPARK_XML,
            IPTML
        }
    }

    // Spark Push Message Types
    public class PushMessage
    {
        /// <summary>
        /// Names are upper case, unlike most other classes in this namespace.
        /// </summary>
        public static String GetNameFromType(PushMessage.TYPE eType)
        {
            switch (eType)
            {
                case PushMessage.TYPE.DISPLAY:
                    return "DISPLAY";
                case PushMessage.TYPE.TOPLINE:
                    return "TOPLINE";
                case PushMessage.TYPE.AUDIO:
                    return "AUDIO";
                case PushMessage.TYPE.TRANSMIT:
                    return "TRANSMIT";
                case PushMessage.TYPE.RECEIVE:
                    return "RECEIVE";
                case PushMessage.TYPE.SUBSCRIBE:
                    return "SUBSCRIBE";
                case PushMessage.TYPE.PHONEXML:
                    return "PHONEXML";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Only the exact upper-case form matches, so "display" or "Display" yields UNDEFINED.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("DISPLAY") == 0)
            {
                return TYPE.DISPLAY;
            }
            else if (sName.CompareTo("TOPLINE") == 0)
            {
                return TYPE.TOPLINE;
            }
            else if (sName.CompareTo("AUDIO") == 0)
            {
                return TYPE.AUDIO;
            }
            else if (sName.CompareTo("TRANSMIT") == 0)
            {
                return TYPE.TRANSMIT;
            }
            else if (sName.CompareTo("RECEIVE") == 0)
            {
                return TYPE.RECEIVE;
            }
            else if (sName.CompareTo("SUBSCRIBE") == 0)
            {
                return TYPE.SUBSCRIBE;
            }
            else if (sName.CompareTo("PHONEXML") == 0)
            {
                return TYPE.PHONEXML;
            }
            return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            UNDEFINED,
            DISPLAY,
            TOPLINE,
            AUDIO,
            TRANSMIT,
            RECEIVE,
            SUBSCRIBE,
            PHONEXML
        }
    }

    // Spark Priority Types
    public class PushPriorityType
    {
        public static String GetNameFromType(PushPriorityType.TYPE eType)
        {
            switch (eType)
            {
                case PushPriorityType.TYPE.NORMAL:
                    return "NORMAL";
                case PushPriorityType.TYPE.BARGIN:
                    return "BARGIN";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Matching needs the literal "BARGIN" exactly as written here and in GetNameFromType.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("NORMAL") == 0)
            {
                return TYPE.NORMAL;
            }
            else if (sName.CompareTo("BARGIN") == 0)
            {
                return TYPE.BARGIN;
            }
            return TYPE.UNDEFINED;
        }

        /// <summary>
        /// UNDEFINED = 0, NORMAL = 1, BARGIN = 2.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED,
            NORMAL,
            BARGIN
        }
    }

    // Spark ServiceAvailabilityStatus Types
    public class ServiceAvailabilityStatus
    {
        /// <summary>
        /// The switch works on numeric values, so the aliases SIGNALING_SERVICE_UNAVAILABLE and
        /// SIGNALING_SERVICE_AVAILABLE take the UNAVAILABLE and AVAILABLE cases and give
        /// "unavailable" and "available". SIGNALING_SERVICE_NOT_CONFIGURED has no case and gives
        /// the empty string.
        /// </summary>
        public static String GetNameFromType(ServiceAvailabilityStatus.TYPE eType)
        {
            switch (eType)
            {
                case ServiceAvailabilityStatus.TYPE.UNAVAILABLE:
                    return "unavailable";
                case ServiceAvailabilityStatus.TYPE.ACQUIRING:
                    return "acquiring";
                case ServiceAvailabilityStatus.TYPE.PROBATION:
                    return "probation";
                case ServiceAvailabilityStatus.TYPE.AVAILABLE:
                    return "available";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Only the four base spellings are recognised. The result compares equal to the matching
        /// alias, so GetTypeFromName("available") == SIGNALING_SERVICE_AVAILABLE is true. No string
        /// produces SIGNALING_SERVICE_NOT_CONFIGURED.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("unavailable") == 0)
            {
                return TYPE.UNAVAILABLE;
            }
            else if (sName.CompareTo("acquiring") == 0)
            {
                return TYPE.ACQUIRING;
            }
            else if (sName.CompareTo("probation") == 0)
            {
                return TYPE.PROBATION;
            }
            else if (sName.CompareTo("available") == 0)
            {
                return TYPE.AVAILABLE;
            }
            return TYPE.UNDEFINED;
        }

        /// <summary>
        /// Values are UNDEFINED 0, UNAVAILABLE 1, ACQUIRING 2, PROBATION 3, AVAILABLE 4 and
        /// SIGNALING_SERVICE_NOT_CONFIGURED 5. The two aliases add no new numbers; they equal 1 and
        /// 4. Inserting a member before AVAILABLE would shift the alias values as well.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED,
            UNAVAILABLE,
            ACQUIRING,
            PROBATION,
            AVAILABLE,
            SIGNALING_SERVICE_NOT_CONFIGURED,
            SIGNALING_SERVICE_UNAVAILABLE = UNAVAILABLE,
            SIGNALING_SERVICE_AVAILABLE = AVAILABLE
        }

    }

    // InterruptScreen
    public class InterruptScreenType
    {
        /// <summary>
        /// Spellings are camelCase and must match GetTypeFromName exactly. UNDEFINED gives the
        /// empty string.
        /// </summary>
        public static String GetNameFromType(InterruptScreenType.TYPE eType)
        {
            switch (eType)
            {
                case InterruptScreenType.TYPE.AUDIOPUSHTRANSMIT:
                    return "audioPushTransmit";
                case InterruptScreenType.TYPE.AUDIOPUSHRECEIVE:
                    return "audioPushReceive";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Unmatched or differently cased input yields UNDEFINED.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("audioPushTransmit") == 0)
            {
                return TYPE.AUDIOPUSHTRANSMIT;
            }
            else if (sName.CompareTo("audioPushReceive") == 0)
            {
                return TYPE.AUDIOPUSHRECEIVE;
            }
            return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            UNDEFINED,
            AUDIOPUSHTRANSMIT,
            AUDIOPUSHRECEIVE
        }
    }

    /// <summary>
    /// Maps the actions talk, cancel and exit to and from lowercase strings, in the same way as the
    /// other classes.
    /// </summary>
    public class InterruptScreenAction
    {
        public static String GetNameFromType(InterruptScreenAction.TYPE eType)
        {
            switch (eType)
            {
                case InterruptScreenAction.TYPE.TALK:
                    return "talk";
                case InterruptScreenAction.TYPE.CANCEL:
                    return "cancel";
                case InterruptScreenAction.TYPE.EXIT:
                    return "exit";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// "Talk" or "TALK" do not match. Only the lowercase forms are recognised.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("talk") == 0)
            {
                return TYPE.TALK;
            }
            else if (sName.CompareTo("cancel") == 0)
            {
                return TYPE.CANCEL;
            }
            else if (sName.CompareTo("exit") == 0)
            {
                return TYPE.EXIT;
            }
            return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            UNDEFINED,
            TALK,
            CANCEL,
            EXIT
        }
    }

    /// <summary>
    /// Several enum members here share numbers, and two of them have no spelling.
    /// </summary>
    public class VideoIdleReason
    {
        /// <summary>
        /// IDLEREASON_LOCAL and IDLEREASON_REMOTE equal LOCALSTOP and REMOTESTOP, so they return
        /// "LocalStop" and "RemoteStop". IDLEREASON_GENERAL_ERROR and IDLEREASON_NOT_IN_PROGRESS
        /// have no case and return the empty string.
        /// </summary>
        public static String GetNameFromType(VideoIdleReason.TYPE eType)
        {
            switch (eType)
            {
                case VideoIdleReason.TYPE.LOCALSTOP:
                    return "LocalStop";
                case VideoIdleReason.TYPE.REMOTESTOP:
                    return "RemoteStop";
                case VideoIdleReason.TYPE.NOBANDWIDTH:
                    return "NoBandwidth";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Spellings are PascalCase. The result for "LocalStop" also compares equal to
        /// IDLEREASON_LOCAL, and no string maps to the error or not-in-progress members.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("LocalStop") == 0)
            {
                return TYPE.LOCALSTOP;
            }
            else if (sName.CompareTo("RemoteStop") == 0)
            {
                return TYPE.REMOTESTOP;
            }
            else if (sName.CompareTo("NoBandwidth") == 0)
            {
                return TYPE.NOBANDWIDTH;
            }
            return TYPE.UNDEFINED;
        }

        /// <summary>
        /// Values are UNDEFINED 0, LOCALSTOP 1, REMOTESTOP 2, NOBANDWIDTH 3,
        /// IDLEREASON_GENERAL_ERROR 4 and IDLEREASON_NOT_IN_PROGRESS 5. The last two members are
        /// aliases for 1 and 2.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED,
            LOCALSTOP,
            REMOTESTOP,
            NOBANDWIDTH,
            IDLEREASON_GENERAL_ERROR,
            IDLEREASON_NOT_IN_PROGRESS,
            IDLEREASON_LOCAL = LOCALSTOP,
            IDLEREASON_REMOTE = REMOTESTOP
        }
    }
}
