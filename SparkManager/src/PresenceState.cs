/*
 * Maps presence states such as Online, Busy or OutOfOffice to the strings that name them and
 * parses those strings back. GetNameFromType switches on the value, and GetTypeFromName walks a
 * chain of string comparisons with the same sixteen spellings, so the pair round-trips every named
 * member. UNDEFINED sits outside both tables: it has no name, and it is what parsing returns for
 * anything unrecognised.
 */
using System;

namespace SparkManager
{
    // Class PresenceState
    public class PresenceState
    {
        public static string GetNameFromType(PresenceState.TYPE eType)
        {
            switch(eType)
            {
                case TYPE.ONLINE:
                    return "Online";
                case TYPE.OFFLINE:
                    return "Offline";
                case TYPE.AWAY:
                    return "Away";
                case TYPE.IDLE:
                    return "Idle";
                case TYPE.ONPHONECALL:
                    return "OnPhoneCall";
                case TYPE.ONCONFERENCECALL:
                    return "OnConferenceCall";
                case TYPE.BUSY:
                    return "Busy";
                case TYPE.TENTATIVE:
                    return "Tentative";
                // IN_A_MEETING shares this value (9), so it also lands here and comes back as
                // "InMeeting". A separate case for it would be a duplicate case label and would
                // not compile.
                case TYPE.INMEETING:
                    return "InMeeting";
                case TYPE.DONOTDISTURB:
                    return "DoNotDisturb";
                case TYPE.PRESENTATION:
                    return "Presentation";
                case TYPE.ONVACATION:
                    return "OnVacation";
                case TYPE.NOTAVAILABLE:
                    return "NotAvailable";
                case TYPE.OUTOFOFFICE:
                    return "OutOfOffice";
                case TYPE.INVISIBLE:
                    return "Invisible";
                case TYPE.UNKNOWN:
                    return "Unknown";
                // Reached for UNDEFINED (0) and for any integer outside 0..16 cast to TYPE, for
                // example (TYPE)42.
                default:
                    return "";
            }
        }

        public static PresenceState.TYPE GetTypeFromName(string sName)
        {
            // Up to sixteen case-sensitive comparisons run before falling through to UNDEFINED.
            // The string "IN_A_MEETING" is not recognised; only "InMeeting" maps to that value. A
            // null sName throws NullReferenceException.
            if (sName.CompareTo("Online") == 0)
                return TYPE.ONLINE;
            else if (sName.CompareTo("Offline") == 0)
                return TYPE.OFFLINE;
            else if (sName.CompareTo("Away") == 0)
                return TYPE.AWAY;
            else if (sName.CompareTo("Idle") == 0)
                return TYPE.IDLE;
            else if (sName.CompareTo("OnPhoneCall") == 0)
                return TYPE.ONPHONECALL;
            else if (sName.CompareTo("OnConferenceCall") == 0)
                return TYPE.ONCONFERENCECALL;
            else if (sName.CompareTo("Busy") == 0)
                return TYPE.BUSY;
            else if (sName.CompareTo("Tentative") == 0)
                return TYPE.TENTATIVE;
            else if (sName.CompareTo("InMeeting") == 0)
                return TYPE.INMEETING;
            else if (sName.CompareTo("DoNotDisturb") == 0)
                return TYPE.DONOTDISTURB;
            else if (sName.CompareTo("Presentation") == 0)
                return TYPE.PRESENTATION;
            else if (sName.CompareTo("OnVacation") == 0)
                return TYPE.ONVACATION;
            else if (sName.CompareTo("NotAvailable") == 0)
                return TYPE.NOTAVAILABLE;
            else if (sName.CompareTo("OutOfOffice") == 0)
                return TYPE.OUTOFOFFICE;
            else if (sName.CompareTo("Invisible") == 0)
                return TYPE.INVISIBLE;
            else if (sName.CompareTo("Unknown") == 0)
                return TYPE.UNKNOWN;
            else
                return TYPE.UNDEFINED;
        }

        public enum TYPE {
            UNDEFINED,
            ONLINE,
            OFFLINE,
            AWAY,
            IDLE,
            ONPHONECALL,
            ONCONFERENCECALL,
            BUSY,
            TENTATIVE,
            INMEETING,
            DONOTDISTURB,
            PRESENTATION,
            ONVACATION,
            NOTAVAILABLE,
            OUTOFOFFICE,
            INVISIBLE,
            UNKNOWN,
            /// <summary>
            /// Alias for INMEETING, not a new member: it equals 9, so a value set through either
            /// name cannot be told apart afterwards.
            /// </summary>
            IN_A_MEETING = INMEETING
        };
    };
}
