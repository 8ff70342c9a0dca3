/*
 * Converts presence-channel enum values to display names and back, for seven channels plus
 * UNDEFINED. The two static methods are inverses over the named members. GetNameFromType returns
 * an empty string for UNDEFINED or for any out-of-range integer cast to TYPE. GetTypeFromName
 * returns UNDEFINED for any string it does not recognise, including that empty string.
 */
using System;

namespace SparkManager
{
    // Class PresenceChannel
    public class PresenceChannel
    {
        public static string GetNameFromType(PresenceChannel.TYPE eType)
        {
            switch(eType)
            {
                case TYPE.APPLICATION:
                    return "Application";
                case TYPE.ENTERPRISEIM:
                    return "EnterpriseIM";
                case TYPE.IM:
                    return "IM";
                case TYPE.SOCIALNETWORK:
                    return "SocialNetwork";
                case TYPE.VIDEO:
                    return "Video";
                case TYPE.VOICE:
                    return "Voice";
                case TYPE.ALL:
                    return "All";
                default:
                    return "";
            }
        }

        public static PresenceChannel.TYPE GetTypeFromName(string sName)
        {
            // Checks run top to bottom and stop at the first equal string. Since all seven names
            // differ, the order does not change the result. Comparison is case-sensitive, and a
            // null sName throws.
            if (sName.CompareTo("Application") == 0)
                return TYPE.APPLICATION;
            else if (sName.CompareTo("EnterpriseIM") == 0)
                return TYPE.ENTERPRISEIM;
            else if (sName.CompareTo("IM") == 0)
                return TYPE.IM;
            else if (sName.CompareTo("SocialNetwork") == 0)
                return TYPE.SOCIALNETWORK;
            else if (sName.CompareTo("Video") == 0)
                return TYPE.VIDEO;
            else if (sName.CompareTo("Voice") == 0)
                return TYPE.VOICE;
            else if (sName.CompareTo("All") == 0)
                return TYPE.ALL;
            else
                return TYPE.UNDEFINED;
        }

        /// <summary>
        /// UNDEFINED is declared first, so it holds 0, the default value of any uninitialised TYPE
        /// field.
        /// </summary>
        public enum TYPE {
            UNDEFINED,
            APPLICATION,
            ENTERPRISEIM,
            IM,
            SOCIALNETWORK,
            VIDEO,
            VOICE,
            ALL
        };
    };
}
