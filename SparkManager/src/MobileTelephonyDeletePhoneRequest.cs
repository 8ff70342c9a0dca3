/*
 * Defines a request that adds nothing to BaseRequest except type-specific equality operators and
 * overrides.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyDeletePhoneRequest : BaseRequest {
        /// <summary>
        /// 'is null' keeps the null tests from calling this operator again; two nulls compare
        /// equal.
        /// </summary>
        public static bool operator == (MobileTelephonyDeletePhoneRequest lhs,  MobileTelephonyDeletePhoneRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyDeletePhoneRequest lhs,  MobileTelephonyDeletePhoneRequest rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// obj must be this type, or derive from it, and pass base.Equals; there are no fields of
        /// its own to compare.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyDeletePhoneRequest e;

            if(!(obj is MobileTelephonyDeletePhoneRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyDeletePhoneRequest) obj;

            return(true);
        }

        /// <summary>
        /// Uses the base hash, since equality adds nothing beyond the base.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
