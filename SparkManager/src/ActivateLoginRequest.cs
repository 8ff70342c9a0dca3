using System;

namespace SparkManager
{
    /// <summary>
    /// Login activation request.
    /// </summary>
    public class ActivateLoginRequest : BaseRequest
    {
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(ActivateLoginRequest lhs, ActivateLoginRequest rhs)
        {

            // Casting to object keeps these checks off the overloaded operator; two nulls are
            // equal, one null is not.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equal operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are not equal. False otherwise.</returns>
        public static bool operator !=(ActivateLoginRequest lhs, ActivateLoginRequest rhs)
        {
            // Negating == keeps the two operators in step.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // True only for a null obj or one of another type, because the cast then yields null.
            if ((obj as ActivateLoginRequest) == (ActivateLoginRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    ActivateLoginRequest compareObj = (ActivateLoginRequest)obj;
                    // No fields are declared here, so the base comparison alone decides equality.
                    return (true);
                }
        }

        /// <summary>
        /// The hash function.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
