/*
 * A BaseResponse subtype adding no data; it defines only equality that defers to the base class.
 */
using System;

namespace SparkManager {
    public class MobileTelephonyGetApplicationsResponse : BaseResponse {
        /// <summary>
        /// 'is null' avoids calling this operator recursively; both null gives true and one null
        /// gives false.
        /// </summary>
        public static bool operator == (MobileTelephonyGetApplicationsResponse lhs,  MobileTelephonyGetApplicationsResponse rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetApplicationsResponse lhs,  MobileTelephonyGetApplicationsResponse rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Beyond the type check, the outcome depends entirely on base.Equals, since the class
        /// declares no fields.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonyGetApplicationsResponse e;

            if(!(obj is MobileTelephonyGetApplicationsResponse)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetApplicationsResponse) obj;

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
