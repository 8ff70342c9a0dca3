/*
 * Translates vendor-class enum values to short vendor codes and back. Both methods share the same
 * five strings, and each named member pairs with exactly one of them.
 * GetTypeFromName(GetNameFromType(x)) therefore returns x for every member, UNDEFINED included,
 * because it formats as an empty string that parses back to UNDEFINED.
 */
using System;

namespace SparkManager
{
    // Class VendorClass
    public class VendorClass
    {
        public static string GetNameFromType(VendorClass.TYPE eType)
        {
            switch(eType)
            {
                case TYPE.VENDORCLASS_1XC:
                    return "1XC";
                case TYPE.VENDORCLASS_OCS:
                    return "OCS";
                case TYPE.VENDORCLASS_AVAYAPHONE:
                    // Parsing needs exactly "GaldeviaPhone", not a spelling taken from the member
                    // name, to get this value back.
                    return "GaldeviaPhone";
                case TYPE.VENDORCLASS_1XPS:
                    return "1XPS";
                case TYPE.VENDORCLASS_1XA:
                    return "1XA";
                default:
                    return "";
            }
        }

        public static VendorClass.TYPE GetTypeFromName(string sName)
        {
            // Comparison is case-sensitive, so "1xc" falls through to UNDEFINED; a null sName
            // throws.
            if (sName.CompareTo("1XC") == 0)
                return TYPE.VENDORCLASS_1XC;
            else if (sName.CompareTo("OCS") == 0)
                return TYPE.VENDORCLASS_OCS;
            else if (sName.CompareTo("GaldeviaPhone") == 0)
                return TYPE.VENDORCLASS_AVAYAPHONE;
            else if (sName.CompareTo("1XPS") == 0)
                return TYPE.VENDORCLASS_1XPS;
            else if (sName.CompareTo("1XA") == 0)
                return TYPE.VENDORCLASS_1XA;
            else
                return TYPE.UNDEFINED;
        }

        public enum TYPE {
            UNDEFINED,
            VENDORCLASS_1XC,
            VENDORCLASS_OCS,
            VENDORCLASS_AVAYAPHONE,
            VENDORCLASS_1XPS,
            VENDORCLASS_1XA
        };
    };
}
