/*
 * Maps each annex enum value to a fixed string name and back. The two methods mirror each other,
 * so GetTypeFromName(GetNameFromType(t)) returns t for every TYPE member.
 */
using System;

namespace SparkManager
{
    public class H263Annexes
    {
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.H263ANNEXF:
                    return "H263AnnexF";
                case TYPE.H263ANNEXI:
                    return "H263AnnexI";
                case TYPE.H263ANNEXT:
                    return "H263AnnexT";
                case TYPE.H263ANNEXJ:
                    return "H263AnnexJ";
                // UNDEFINED and any integer cast outside the enum land here. The empty string they
                // return is read back as UNDEFINED.
                default:
                    return "";
            }
        }
        /// <summary>
        /// sName must not be null, since CompareTo is called on it. Any unmatched name yields
        /// UNDEFINED rather than an exception.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("H263AnnexF") == 0)
            {
                return TYPE.H263ANNEXF;
            }
            else if (sName.CompareTo("H263AnnexI") == 0)
            {
                return TYPE.H263ANNEXI;
            }
            else if (sName.CompareTo("H263AnnexT") == 0)
            {
                return TYPE.H263ANNEXT;
            }
            else if (sName.CompareTo("H263AnnexJ") == 0)
            {
                return TYPE.H263ANNEXJ;
            }
            else return TYPE.UNDEFINED;
        }

        public enum TYPE
        {
            /// <summary>
            /// Listed first, so it has value 0 and is what default(TYPE) gives.
            /// </summary>
            UNDEFINED,
            H263ANNEXF,
            H263ANNEXI,
            H263ANNEXT,
            H263ANNEXJ
        }
    }
}
