using System;

namespace SparkManager
{
    /// <summary>
    /// This class defines the audio type which are referred
    /// in the product
    /// </summary>
    public class AudioDeviceType
    {
        /// <summary>
        /// UNDEFINED is first, so it is the default value of this enum and the value any unmatched
        /// name maps to.
        /// </summary>
        public enum TYPE
        {
            /// <summary>
            /// Undefined audio type
            /// </summary>
            UNDEFINED,
            /// <summary>
            /// Playback audio type
            /// </summary>
            PLAYBACK,
            /// <summary>
            /// Microphone audio type
            /// </summary>
            MICROPHONE,
            /// <summary>
            /// Ringer audio type
            /// </summary>
            RINGER,
            Microphone = MICROPHONE,
            Playback = PLAYBACK,
            Ringer = RINGER,
            RECORD = MICROPHONE,
            REPRODUCTION = PLAYBACK
        };

        /// <summary>
        /// Returns the name String representing the media type. 
        /// </summary>
        /// <param name="eType">media type</param>
        /// <returns> name String</returns>
        public static string GetNameFromType(TYPE eType)
        {
            // Any value without a name, including UNDEFINED or a cast integer, yields an empty
            // string rather than an exception.
            switch (eType)
            {
                // These names must match the strings in GetTypeFromName so a round trip returns
                // the same type.
                case TYPE.PLAYBACK:
                    return "playback";
                case TYPE.MICROPHONE:
                    return "microphone";
                case TYPE.RINGER:
                    return "ringer";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the media type enumeration from name string . 
        /// </summary>
        /// <param name="sName">The name of device</param>
        /// <returns> media type</returns>
        public static TYPE GetTypeFromName(string sName)
        {
            // CompareTo is culture-sensitive and case-sensitive, so "Playback" maps to UNDEFINED;
            // a null name throws instead of mapping to UNDEFINED.
            if (sName.CompareTo("playback") == 0)
            {
                return TYPE.PLAYBACK;
            }
            else if (sName.CompareTo("microphone") == 0)
            {
                return TYPE.MICROPHONE;
            }
            else if (sName.CompareTo("ringer") == 0)
            {
                return TYPE.RINGER;
            }
            else
                return TYPE.UNDEFINED;
        }
    }
}
