/*
 * Acknowledges an end-conference request; it has no fields of its own, so equality is a type check
 * plus the base comparison and its hash is the base hash.
 */
using System;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class EndConferenceResponse : public BaseResponse 
    /// </summary>

    public class EndConferenceResponse : BaseResponse
    {
        /// <summary>
        /// Casting to object keeps the null tests from reentering this operator; two nulls are
        /// equal.
        /// </summary>
        public static bool operator ==(EndConferenceResponse lhs, EndConferenceResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(EndConferenceResponse lhs, EndConferenceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or an object of any other type gives false before the base comparison is
            // reached.
            if ((obj as EndConferenceResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            EndConferenceResponse rhs = (EndConferenceResponse)obj;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
