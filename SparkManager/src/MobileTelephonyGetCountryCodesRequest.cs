/*
 * Request type with no fields beyond BaseRequest; it contributes only equality operators and
 * overrides.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyGetCountryCodesRequest : BaseRequest {
        /// <summary>
        /// Null tests use 'is null' so this operator is not invoked again inside itself.
        /// </summary>
        public static bool operator == (MobileTelephonyGetCountryCodesRequest lhs,  MobileTelephonyGetCountryCodesRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetCountryCodesRequest lhs,  MobileTelephonyGetCountryCodesRequest rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Only the type test and base.Equals decide the result; there is nothing further to
        /// compare.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyGetCountryCodesRequest e;

            if(!(obj is MobileTelephonyGetCountryCodesRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetCountryCodesRequest) obj;

            return(true);
        }

        /// <summary>
        /// The base hash is returned as is.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
