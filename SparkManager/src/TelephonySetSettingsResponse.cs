/*
 * A BaseResponse subtype with no fields of its own, defining only equality operators and
 * overrides.
 */
using System;

namespace SparkManager {
    public class TelephonySetSettingsResponse : BaseResponse {
        /// <summary>
        /// 'is null' keeps the operator from calling itself; two nulls are equal.
        /// </summary>
        public static bool operator == (TelephonySetSettingsResponse lhs,  TelephonySetSettingsResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (TelephonySetSettingsResponse lhs,  TelephonySetSettingsResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// After the type test, base.Equals gives the full result, since there are no own fields.
        /// </summary>
        public override bool Equals(Object obj) {
            TelephonySetSettingsResponse e;

            if(!(obj is TelephonySetSettingsResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (TelephonySetSettingsResponse) obj;

            return(true);
        }

        /// <summary>
        /// The hash comes straight from the base.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
