/*
 * Request type adding no fields to BaseRequest; only equality operators and overrides are
 * declared.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyGetSettingsRequest : BaseRequest {
        /// <summary>
        /// Null checks rely on 'is null' to avoid recursing into this operator; two nulls are
        /// equal.
        /// </summary>
        public static bool operator == (MobileTelephonyGetSettingsRequest lhs,  MobileTelephonyGetSettingsRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetSettingsRequest lhs,  MobileTelephonyGetSettingsRequest rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Equal when obj has this type and base.Equals holds, since no own fields exist.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyGetSettingsRequest e;

            if(!(obj is MobileTelephonyGetSettingsRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetSettingsRequest) obj;

            return(true);
        }

        /// <summary>
        /// Hash comes straight from the base class.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
