/*
 * Converts access control policy values between the TYPE enum and the names "blockAll", "allowAll"
 * and "allowList", with UNDEFINED standing for anything unmatched in either direction.
 */
using System;

namespace SparkManager
{
    public class AccessControlPolicyType
    {
        public enum TYPE { UNDEFINED = 0, BLOCKALL, ALLOWALL, ALLOWLIST }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";

            switch (eType)
            {
                case TYPE.BLOCKALL:
                    sType = "blockAll";
                    break;
                case TYPE.ALLOWALL:
                    sType = "allowAll";
                    break;
                case TYPE.ALLOWLIST:
                    sType = "allowList";
                    break;
                // UNDEFINED, or any integer cast to TYPE beyond 3, lands here and yields the empty
                // string.
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // The match is case-sensitive, so "AllowAll" gives UNDEFINED; a null sName throws here
            // rather than returning UNDEFINED.
            if (sName.CompareTo("blockAll") == 0)
            {
                return TYPE.BLOCKALL;
            }
            else if (sName.CompareTo("allowAll") == 0)
            {
                return TYPE.ALLOWALL;
            }
            else if (sName.CompareTo("allowList") == 0)
            {
                return TYPE.ALLOWLIST;
            }
            return TYPE.UNDEFINED;
        }
    }
}
