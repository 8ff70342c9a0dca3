/*
 * Request type with no fields beyond BaseRequest; it declares only equality operators and
 * overrides.
 */
using System;

namespace SparkManager {
    public class TelephonyGetSettingsRequest : BaseRequest {
        /// <summary>
        /// The 'is null' checks avoid re-entering this operator; two nulls are equal.
        /// </summary>
        public static bool operator == (TelephonyGetSettingsRequest lhs,  TelephonyGetSettingsRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (TelephonyGetSettingsRequest lhs,  TelephonyGetSettingsRequest rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// The result depends only on the type test and base.Equals, since there are no own fields.
        /// </summary>
        public override bool Equals(Object obj) {
            TelephonyGetSettingsRequest e;

            if(!(obj is TelephonyGetSettingsRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (TelephonyGetSettingsRequest) obj;

            return(true);
        }

        /// <summary>
        /// Returns the base hash.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
