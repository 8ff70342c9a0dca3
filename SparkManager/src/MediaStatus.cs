/*
 * Translates media status values between the enum and strings such as "localMute". GetNameFromType
 * and GetTypeFromName mirror each other, so a name produced by one reads back to the same member
 * through the other.
 */
using System;

namespace SparkManager
{
    public class MediaStatus
    {
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.ACTIVE:
                    return "active";
                case TYPE.LOCALPROMPTING:
                    return "localPrompting";
                case TYPE.REMOTEPROMPTING:
                    return "remotePrompting";
                case TYPE.LOCALMUTE:
                    return "localMute";
                case TYPE.REMOTEMUTE:
                    return "remoteMute";
                // Reached for UNDEFINED or an out-of-range cast. The empty string returned here is
                // not one of the five recognised names, so reading it back gives UNDEFINED.
                default:
                    return "";
            }
        }
        /// <summary>
        /// Names are compared in the order listed and must match one of the strings above exactly.
        /// Anything else, including the empty string, returns UNDEFINED, and a null sName throws.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("active") == 0)
            {
                return TYPE.ACTIVE;
            }
            else if (sName.CompareTo("localPrompting") == 0)
            {
                return TYPE.LOCALPROMPTING;
            }
            else if (sName.CompareTo("remotePrompting") == 0)
            {
                return TYPE.REMOTEPROMPTING;
            }
            else if (sName.CompareTo("localMute") == 0)
            {
                return TYPE.LOCALMUTE;
            }
            else if (sName.CompareTo("remoteMute") == 0)
            {
                return TYPE.REMOTEMUTE;
            }
            else return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            /// <summary>
            /// Being first, UNDEFINED has value 0, so an unset TYPE field reads as UNDEFINED.
            /// </summary>
            UNDEFINED,
            ACTIVE,
            LOCALPROMPTING,
            REMOTEPROMPTING,
            LOCALMUTE,
            REMOTEMUTE
        }
    }
}
