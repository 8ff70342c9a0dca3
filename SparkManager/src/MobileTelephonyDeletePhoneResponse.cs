/*
 * A BaseResponse subtype with no fields of its own; it supplies only equality operators and
 * overrides.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyDeletePhoneResponse : BaseResponse {
        /// <summary>
        /// Null checks use 'is null' to avoid recursion; the non-null case goes to Equals.
        /// </summary>
        public static bool operator == (MobileTelephonyDeletePhoneResponse lhs,  MobileTelephonyDeletePhoneResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyDeletePhoneResponse lhs,  MobileTelephonyDeletePhoneResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Returns true only for an instance of this type, or a subclass, that base.Equals accepts;
        /// nothing else is compared.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyDeletePhoneResponse e;

            if(!(obj is MobileTelephonyDeletePhoneResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyDeletePhoneResponse) obj;

            return(true);
        }

        /// <summary>
        /// Returns the base hash unchanged, matching equality that rests entirely on the base.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
