using System;

namespace SparkManager
{
    /// <summary>
    /// Clear Application Data Request message
    /// </summary>
    public class ClearApplicationDataRequest : BaseRequest
    {
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(ClearApplicationDataRequest lhs, ClearApplicationDataRequest rhs)
        {

            // Casting to object avoids recursing into this operator; both null is equal, one null
            // is not.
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
        public static bool operator !=(ClearApplicationDataRequest lhs, ClearApplicationDataRequest rhs)
        {
            // Kept as the negation of == so the two operators always agree.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // The overloaded == is true only when the cast yields null, so null or another type
            // gives false.
            if ((obj as ClearApplicationDataRequest) == (ClearApplicationDataRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    ClearApplicationDataRequest compareObj = (ClearApplicationDataRequest)obj;
                    // The class declares no fields, so passing the base comparison is enough for
                    // equality.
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
