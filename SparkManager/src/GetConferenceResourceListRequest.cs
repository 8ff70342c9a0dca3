/*
 * Requests the list of conference resources; it carries no fields beyond BaseRequest, so equality
 * reduces to a type check and the base comparison.
 */
using System;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class GetConferenceResourceListRequest : public BaseRequest 
    /// </summary>

    public class GetConferenceResourceListRequest : BaseRequest
    {
        /// <summary>
        /// Object casts make the null tests reference comparisons, so the operator does not
        /// recurse; two nulls are equal and one null is unequal.
        /// </summary>
        public static bool operator ==(GetConferenceResourceListRequest lhs, GetConferenceResourceListRequest rhs)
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

        public static bool operator !=(GetConferenceResourceListRequest lhs, GetConferenceResourceListRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as GetConferenceResourceListRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            GetConferenceResourceListRequest rhs = (GetConferenceResourceListRequest)obj;
            return true;
        }

        /// <summary>
        /// The hash is the base hash, which matches Equals, since Equals also depends only on the
        /// type and the base part.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
