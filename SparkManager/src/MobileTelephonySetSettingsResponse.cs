using System;

namespace SparkManager {
    /// <summary>
    /// No fields of its own: any two instances whose base parts are equal compare equal.
    /// </summary>
    public class MobileTelephonySetSettingsResponse : BaseResponse {
        public static bool operator == (MobileTelephonySetSettingsResponse lhs,  MobileTelephonySetSettingsResponse rhs) {
            // Checked with is null so the test does not call this overloaded == again.
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonySetSettingsResponse lhs,  MobileTelephonySetSettingsResponse rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            MobileTelephonySetSettingsResponse e;

            if(!(obj is MobileTelephonySetSettingsResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonySetSettingsResponse) obj;

            return(true);
        }

        public override int GetHashCode() {
            return(base.GetHashCode());
        }
    }
}
