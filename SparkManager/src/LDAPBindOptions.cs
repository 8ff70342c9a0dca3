/*
 * Converts LDAP bind options between the TYPE enum and the names "simple" and "GSSBind", with
 * UNDEFINED and "" for no match.
 */
using System;

namespace SparkManager
{
    public class LDAPBindOptions
    {
        /// <summary>
        /// SIMPLEBIND is an alias with the same value, 1, as SIMPLE, so it yields "simple" and
        /// cannot be told apart from SIMPLE; the switch cannot list both, because that would be a
        /// duplicate case label.
        /// </summary>
        public enum TYPE { UNDEFINED = 0, SIMPLE, GSSBIND, SIMPLEBIND = SIMPLE }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";

            switch (eType)
            {
                case TYPE.SIMPLE:
                    sType = "simple";
                    break;
                case TYPE.GSSBIND:
                    sType = "GSSBind";
                    break;
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("simple") == 0)
            {
                return TYPE.SIMPLE;
            }
            else if (sName.CompareTo("GSSBind") == 0)
            {
                return TYPE.GSSBIND;
            }
            return TYPE.UNDEFINED;
        }
    }
}
