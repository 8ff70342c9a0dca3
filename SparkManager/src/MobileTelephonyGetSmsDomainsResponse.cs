/*
 * A BaseResponse subtype with no extra data; it defines only equality operators and overrides.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyGetSmsDomainsResponse : BaseResponse {
        /// <summary>
        /// Null tests use 'is null' so this operator is not re-entered; both null counts as equal.
        /// </summary>
        public static bool operator == (MobileTelephonyGetSmsDomainsResponse lhs,  MobileTelephonyGetSmsDomainsResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetSmsDomainsResponse lhs,  MobileTelephonyGetSmsDomainsResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// After the type test, the result is whatever base.Equals returns, since there are no own
        /// fields.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyGetSmsDomainsResponse e;

            if(!(obj is MobileTelephonyGetSmsDomainsResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetSmsDomainsResponse) obj;

            return(true);
        }

        /// <summary>
        /// Hash is the base class's.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
