/*
 * Log-off request and its response, neither carrying fields of its own. Each type supplies
 * null-aware == and != operators and an Equals that accepts only its own type and otherwise defers
 * to base.Equals. No XML overrides appear here, so serialization is what the base classes provide.
 */
using System;

namespace SparkManager
{
    public class VMMLogoffRequest : BaseRequest
    {
        public static bool operator ==(VMMLogoffRequest lhs, VMMLogoffRequest rhs)
        {
            // Two null references compare equal; if exactly one is null the next check returns
            // false, so Equals is only called on a non-null left side.
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMLogoffRequest lhs, VMMLogoffRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A VMMLogoffResponse, or any other type, fails this cast and makes the comparison
            // unequal even if base.Equals would agree.
            if (obj as VMMLogoffRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMLogoffRequest otherObj = (VMMLogoffRequest)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class VMMLogoffResponse : BaseResponse
    {
        public static bool operator ==(VMMLogoffResponse lhs, VMMLogoffResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMLogoffResponse lhs, VMMLogoffResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The same rule in reverse: only another VMMLogoffResponse can compare equal.
            if (obj as VMMLogoffResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMLogoffResponse otherObj = (VMMLogoffResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
