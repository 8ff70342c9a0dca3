using System;

namespace SparkManager
{
    /// <summary>
    /// The info (http) message response.
    /// </summary>
    public class SendInfoMessageResponse : BaseResponse 
    {
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(SendInfoMessageResponse lhs, SendInfoMessageResponse rhs)
        {

            // Reference checks through object avoid recursing into this operator; equal when both
            // are null, unequal when only one is.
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
        public static bool operator !=(SendInfoMessageResponse lhs, SendInfoMessageResponse rhs)
        {
            // Kept as the negation of == so the two operators agree.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // A null or differently typed obj makes the cast yield null, so this returns false.
            if ((obj as SendInfoMessageResponse) == (SendInfoMessageResponse)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    SendInfoMessageResponse compareObj = (SendInfoMessageResponse)obj;
                    // No fields are declared here, so matching base state is enough.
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
