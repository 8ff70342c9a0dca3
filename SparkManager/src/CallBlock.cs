/*
 * Converts call blocking settings between the TYPE enum and the names "All", "NonVip" and "None",
 * returning "" or UNDEFINED when nothing matches.
 */
using System;

namespace SparkManager
{
    public class CallBlock
    {
        public enum TYPE { UNDEFINED = 0, ALL, NONVIP, NONE }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";
             
            switch (eType)
            {
                case TYPE.ALL:
                    sType = "All";
                    break;
                case TYPE.NONVIP:
                    sType = "NonVip";
                    break;
                // NONE is a real setting with value 3, distinct from UNDEFINED with value 0, which
                // means no recognized setting.
                case TYPE.NONE:
                    sType = "None";
                    break;
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Comparison is case-sensitive, so "nonvip" gives UNDEFINED; a null sName throws.
            if (sName.CompareTo("All") == 0)
            {
                return TYPE.ALL;
            }
            else if (sName.CompareTo("NonVip") == 0)
            {
                return TYPE.NONVIP;
            }
            else if (sName.CompareTo("None") == 0)
            {
                return TYPE.NONE;
            }
            return TYPE.UNDEFINED;
        }
    }
}
