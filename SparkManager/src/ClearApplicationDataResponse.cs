using System;

namespace SparkManager
{
    /// <summary>
    /// Clear Application Data response message.
    /// </summary>
    public class ClearApplicationDataResponse : BaseResponse
    {

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(ClearApplicationDataResponse lhs, ClearApplicationDataResponse rhs)
        {

            // The object casts make these plain reference checks, so this operator is not
            // re-entered; two nulls compare equal, a single null does not.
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
        public static bool operator !=(ClearApplicationDataResponse lhs, ClearApplicationDataResponse rhs)
        {
            // Negates == so equality and inequality can never disagree.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A null obj or one of another type makes the cast yield null, which the overloaded ==
            // reports as equal to null.
            if ((obj as ClearApplicationDataResponse) == (ClearApplicationDataResponse)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    ClearApplicationDataResponse compareObj = (ClearApplicationDataResponse)obj;
                    // With no fields of its own, equality rests entirely on the base comparison.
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
