/*
 * Converts station modes between the TYPE enum and the names "None", "DeskPhone", "ThisComputer"
 * and "OtherPhone"; each defined member round-trips, and everything else becomes "" or UNDEFINED.
 */
using System;

namespace SparkManager
{
    public class StationMode
    {
        /// <summary>
        /// NONE, with value 1, is a chosen mode and differs from UNDEFINED, with value 0, which is
        /// also what default(TYPE) gives.
        /// </summary>
        public enum TYPE { UNDEFINED = 0, NONE, DESKPHONE, THISCOMPUTER, OTHERPHONE }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";
             
            switch (eType)
            {
                case TYPE.NONE:
                    sType = "None";
                    break;
                case TYPE.DESKPHONE:
                    sType = "DeskPhone";
                    break;
                case TYPE.THISCOMPUTER:
                    sType = "ThisComputer";
                    break;
                case TYPE.OTHERPHONE:
                    sType = "OtherPhone";
                    break;
                // UNDEFINED, or any cast value above 4, returns "".
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Checks run in order with a case-sensitive match, so "deskphone" gives UNDEFINED; a
            // null sName throws.
            if (sName.CompareTo("None") == 0)
            {
                return TYPE.NONE;
            }
            else if (sName.CompareTo("DeskPhone") == 0)
            {
                return TYPE.DESKPHONE;
            }
            else if (sName.CompareTo("ThisComputer") == 0)
            {
                return TYPE.THISCOMPUTER;
            }
            else if (sName.CompareTo("OtherPhone") == 0)
            {
                return TYPE.OTHERPHONE;
            }
            return TYPE.UNDEFINED;
        }
    }
}
