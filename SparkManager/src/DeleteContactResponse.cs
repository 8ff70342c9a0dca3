using System;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Response with no fields of its own. Writing and reading are left to the base.
    /// </summary>
    public class DeleteContactResponse : BaseResponse {
        /// <summary>
        /// Casting to object in the null checks stops this operator from recursing into itself.
        /// </summary>
        public static bool operator ==(DeleteContactResponse lhs, DeleteContactResponse rhs) {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs)) {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null)) {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(DeleteContactResponse lhs, DeleteContactResponse rhs) {
            return !(lhs == rhs);
        }

        /// <summary>
        /// With no fields of its own, equality reduces to the type check plus base.Equals.
        /// </summary>
        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            DeleteContactResponse p = obj as DeleteContactResponse;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }


            return true;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }
    }
}
