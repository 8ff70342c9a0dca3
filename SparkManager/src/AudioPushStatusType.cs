using System;

namespace SparkManager
{
    /// <summary>
    /// This class defines the audio push notification status
    /// which are referred in the product
    /// </summary>
    public class AudioPushStatusType
    {
        /// <summary>
        /// UNDEFINED is first, so it is the default value of this enum and the result for any
        /// unknown name.
        /// </summary>
        public enum TYPE
        {
            /// <summary>
            /// Undefined Notification status
            /// </summary>
            UNDEFINED,
            /// <summary>
            /// Active Notification status
            /// </summary>
            ACTIVE,
            /// <summary>
            /// Inactive Notification status
            /// </summary>
            INACTIVE
        };

        /// <summary>
        /// Returns the name String representing the notification status. 
        /// </summary>
        /// <param name="eType">notification status</param>
        /// <returns> name String</returns>
        public static string GetNameFromType(TYPE eType)
        {
            // UNDEFINED and out-of-range values give an empty string, which GetTypeFromName maps
            // back to UNDEFINED.
            switch (eType)
            {
                // These names must stay in step with GetTypeFromName for the round trip to hold.
                case TYPE.ACTIVE:
                    return "active";
                case TYPE.INACTIVE:
                    return "inactive";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the notification status enumeration from name string . 
        /// </summary>
        /// <param name="sName">The name of the status</param>
        /// <returns> notification status</returns>
        public static TYPE GetTypeFromName(string sName)
        {
            // Matching is case-sensitive through CompareTo, and a null name throws rather than
            // returning UNDEFINED.
            if (sName.CompareTo("active") == 0)
            {
                return TYPE.ACTIVE;
            }
            else if (sName.CompareTo("inactive") == 0)
            {
                return TYPE.INACTIVE;
            }
            else
                return TYPE.UNDEFINED;
        }
    }
}
