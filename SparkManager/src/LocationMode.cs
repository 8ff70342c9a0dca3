/*
 * Translates location modes between enum values and display names, in both directions.
 * GetNameFromType and GetTypeFromName share the same five spellings, so a name produced by one
 * maps back to the same value in the other. UNDEFINED has no name of its own: it is what parsing
 * returns for unmatched input, and it formats as an empty string.
 */
using System;

namespace SparkManager
{
    // Class LocationMode
    public class LocationMode
    {
        public static string GetNameFromType(LocationMode.TYPE eType)
        {
            switch(eType)
            {
                case TYPE.OFFICE:
                    return "Office";
                case TYPE.HOME:
                    return "Home";
                case TYPE.MOBILE:
                    return "Mobile";
                case TYPE.TRAVEL:
                    return "Travel";
                case TYPE.UNKNOWN:
                    return "Unknown";
                default:
                    return "";
            }
        }

        public static LocationMode.TYPE GetTypeFromName(string sName)
        {
            // Matching is case-sensitive, so "office" yields UNDEFINED. A null sName throws
            // NullReferenceException on the first CompareTo call.
            if (sName.CompareTo("Office") == 0)
                return TYPE.OFFICE;
            else if (sName.CompareTo("Home") == 0)
                return TYPE.HOME;
            else if (sName.CompareTo("Mobile") == 0)
                return TYPE.MOBILE;
            else if (sName.CompareTo("Travel") == 0)
                return TYPE.TRAVEL;
            else if (sName.CompareTo("Unknown") == 0)
                return TYPE.UNKNOWN;
            else
                return TYPE.UNDEFINED;
        }

        public enum TYPE {
            UNDEFINED,
            OFFICE,
            HOME,
            MOBILE,
            TRAVEL,
            UNKNOWN
        };
    };
}
