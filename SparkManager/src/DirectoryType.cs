/*
 * Converts directory kinds between the TYPE enum and names such as "ActiveDirectory" and "CCMM",
 * with UNDEFINED and the empty string standing for no match. The two methods are inverses for the
 * six defined members, so a name produced by GetNameFromType always parses back to the same
 * member.
 */
using System;

namespace SparkManager
{
    public class DirectoryType
    {
        /// <summary>
        /// Values run from UNDEFINED 0 and ACTIVEDIRECTORY 1 up to ENTERPRISE 6; inserting a member
        /// partway through the list renumbers every member after it.
        /// </summary>
        public enum TYPE { UNDEFINED = 0, ACTIVEDIRECTORY, DOMINO, NOVELL, CCMM, PERSONAL, ENTERPRISE }
        public static string GetNameFromType(TYPE eType)
        {
            string sType = "";

            switch (eType)
            {
                case TYPE.ACTIVEDIRECTORY:
                    sType = "ActiveDirectory";
                    break;
                case TYPE.DOMINO:
                    sType = "Domino";
                    break;
                case TYPE.NOVELL:
                    sType = "Novell";
                    break;
                case TYPE.CCMM:
                    sType = "CCMM";
                    break;
                case TYPE.PERSONAL:
                    sType = "Personal";
                    break;
                case TYPE.ENTERPRISE:
                    sType = "Enterprise";
                    break;
                // UNDEFINED and any cast value above 6 return "".
                default:
                    break;
            }
            return sType;
        }
        public static TYPE GetTypeFromName(string sName)
        {
            // Tests run in order and stop at the first case-sensitive match, so "activedirectory"
            // gives UNDEFINED; a null sName throws.
            if (sName.CompareTo("ActiveDirectory") == 0)
            {
                return TYPE.ACTIVEDIRECTORY;
            }
            else if (sName.CompareTo("Domino") == 0)
            {
                return TYPE.DOMINO;
            }
            else if (sName.CompareTo("Novell") == 0)
            {
                return TYPE.NOVELL;
            }
            else if (sName.CompareTo("CCMM") == 0)
            {
                return TYPE.CCMM;
            }
            else if (sName.CompareTo("Personal") == 0)
            {
                return TYPE.PERSONAL;
            }
            else if (sName.CompareTo("Enterprise") == 0)
            {
                return TYPE.ENTERPRISE;
            }
            return TYPE.UNDEFINED;
        }
    }
}
