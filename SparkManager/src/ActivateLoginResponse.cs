using System;

namespace SparkManager
{
    /// <summary>
    /// Login activation response.
    /// </summary>
    public class ActivateLoginResponse : BaseResponse
    {
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(ActivateLoginResponse lhs, ActivateLoginResponse rhs)
        {

            // The object casts make these reference checks so this operator is not re-entered;
            // both null means equal, exactly one null means unequal.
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
        public static bool operator !=(ActivateLoginResponse lhs, ActivateLoginResponse rhs)
        {
            // Defined as the opposite of == so the two always agree.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A null obj or one of another type makes the cast yield null, which returns false
            // here.
            if ((obj as ActivateLoginResponse) == (ActivateLoginResponse)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    ActivateLoginResponse compareObj = (ActivateLoginResponse)obj;
                    // Without fields of its own, equality depends only on the base comparison.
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
