using System;

namespace SparkManager
{
    /// <summary>
    /// The client inactivity warning event, client may want to check if network connection is still valid.
    /// </summary>
    public class InactivityWarningEvent : BaseMessage
    {
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(InactivityWarningEvent lhs, InactivityWarningEvent rhs)
        {

            // Reference tests via object prevent this operator calling itself; two nulls are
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
        public static bool operator !=(InactivityWarningEvent lhs, InactivityWarningEvent rhs)
        {
            // Defined as the negation of == so both operators stay consistent.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // The overloaded == is true only when the cast yields null, meaning obj is null or
            // another type.
            if ((obj as InactivityWarningEvent) == (InactivityWarningEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    InactivityWarningEvent compareObj = (InactivityWarningEvent)obj;
                    // The event declares no fields, so the base comparison alone decides.
                    return (true);
                }
        }

        /// <summary>
        /// The hash function.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Returns the base hash, since this class declares no state of its own.
            return base.GetHashCode();
        }
    }
}
