/*
 * A BaseResponse subtype with no fields of its own, supplying only equality operators and
 * overrides.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyGetSettingsResponse : BaseResponse {
        /// <summary>
        /// 'is null' is used so these null checks do not call this operator again.
        /// </summary>
        public static bool operator == (MobileTelephonyGetSettingsResponse lhs,  MobileTelephonyGetSettingsResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetSettingsResponse lhs,  MobileTelephonyGetSettingsResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Null or a foreign type returns false at the 'is' test; otherwise the base comparison is
        /// the whole answer.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyGetSettingsResponse e;

            if(!(obj is MobileTelephonyGetSettingsResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetSettingsResponse) obj;

            return(true);
        }

        /// <summary>
        /// Returns the base hash unchanged.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
