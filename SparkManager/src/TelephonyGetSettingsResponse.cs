/*
 * A BaseResponse subtype with no fields of its own; only equality operators and overrides are
 * declared.
 */
using System;

namespace SparkManager {
    public class TelephonyGetSettingsResponse : BaseResponse {
        /// <summary>
        /// 'is null' keeps the null checks from calling this operator recursively.
        /// </summary>
        public static bool operator == (TelephonyGetSettingsResponse lhs,  TelephonyGetSettingsResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (TelephonyGetSettingsResponse lhs,  TelephonyGetSettingsResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Null or another type fails the 'is' test; otherwise base.Equals decides.
        /// </summary>
        public override bool Equals(Object obj) {
            TelephonyGetSettingsResponse e;

            if(!(obj is TelephonyGetSettingsResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (TelephonyGetSettingsResponse) obj;

            return(true);
        }

        /// <summary>
        /// Hash is inherited unchanged from the base.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
