/*
 * A BaseResponse subtype with no members of its own beyond equality operators and overrides.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyGetCountryCodesResponse : BaseResponse {
        /// <summary>
        /// 'is null' keeps the operator from recursing; with two non-null operands, Equals decides.
        /// </summary>
        public static bool operator == (MobileTelephonyGetCountryCodesResponse lhs,  MobileTelephonyGetCountryCodesResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetCountryCodesResponse lhs,  MobileTelephonyGetCountryCodesResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// An object of another type, or null, fails the 'is' test and returns false; otherwise
        /// base.Equals decides.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyGetCountryCodesResponse e;

            if(!(obj is MobileTelephonyGetCountryCodesResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetCountryCodesResponse) obj;

            return(true);
        }

        /// <summary>
        /// Delegates hashing to the base class.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
