/*
 * Converts user identity formats between the TYPE enum and the lowercase names "shortform",
 * "longform", "e164" and "alphanumeric", treating any unmatched value or name as "" or UNDEFINED.
 */
using System;

namespace SparkManager
{
    public class UserIdentityType
    {
        /// <summary>
        /// UNDEFINED is 0, which default(TYPE) also gives, and SHORTFORM through ALPHANUMERIC take
        /// 1 to 4.
        /// </summary>
        public enum TYPE { UNDEFINED = 0, SHORTFORM, LONGFORM, E164, ALPHANUMERIC }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";

            switch (eType)
            {
                case TYPE.SHORTFORM:
                    sType = "shortform";
                    break;
                case TYPE.LONGFORM:
                    sType = "longform";
                    break;
                case TYPE.E164:
                    sType = "e164";
                    break;
                case TYPE.ALPHANUMERIC:
                    sType = "alphanumeric";
                    break;
                // UNDEFINED, or any cast value above 4, returns "", which GetTypeFromName turns
                // back into UNDEFINED.
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Names are matched case-sensitively, so "E164" or "shortForm" gives UNDEFINED; a null
            // sName throws.
            if (sName.CompareTo("shortform") == 0)
            {
                return TYPE.SHORTFORM;
            }
            else if (sName.CompareTo("longform") == 0)
            {
                return TYPE.LONGFORM;
            }
            else if (sName.CompareTo("e164") == 0)
            {
                return TYPE.E164;
            }
            else if (sName.CompareTo("alphanumeric") == 0)
            {
                return TYPE.ALPHANUMERIC;
            }
            return TYPE.UNDEFINED;
        }
    }
}
