/*
 * Converts the read, private and urgent message flags to and from lowercase strings. A switch
 * handles the enum-to-string direction and an exact, case-sensitive if-else chain handles the
 * reverse. UNDEFINED or an unmatched value becomes the empty string, and unmatched text becomes
 * UNDEFINED.
 */
using System;

namespace SparkManager
{
    /// <summary>
    /// Enumerated VMM message flag types
    /// </summary>
    public class VMMMessageFlagType
    {
        public static String GetNameFromType(TYPE eType) {
            switch(eType) {
                case TYPE.READ:
                    return "read";
                case TYPE.PRIVATE:
                    return "private";
                case TYPE.URGENT:
                    return "urgent";
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// A null sName throws NullReferenceException from the CompareTo call.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("read") == 0) 
            {
                return TYPE.READ;
            } 
            else if (sName.CompareTo("private") == 0)
            {
                return TYPE.PRIVATE;
            } 
            else if (sName.CompareTo("urgent") == 0)
            {
                return TYPE.URGENT;
            }
            return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            UNDEFINED,
            READ,
            PRIVATE,
            URGENT
        }
    }
}
