/*
 * Converts between the two RTP RFC enum values and their string names in both directions.
 * UNDEFINED is paired with the empty string as the fallback on either side.
 */
using System;

namespace SparkManager
{
    public class H263RTPRFC
    {
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.H263RFC_2190:
                    return "H263RFC_2190";
                case TYPE.H263RFC_2429:
                    return "H263RFC_2429";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Each known name is checked in turn. A null sName throws NullReferenceException before
        /// any comparison is made.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("H263RFC_2190") == 0)
            {
                return TYPE.H263RFC_2190;
            }
            else if (sName.CompareTo("H263RFC_2429") == 0)
            {
                return TYPE.H263RFC_2429;
            }
            else return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            UNDEFINED,
            H263RFC_2190,
            H263RFC_2429
        }
    }
}
