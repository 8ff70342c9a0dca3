using System;

namespace SparkManager
{
    /// <summary>
    /// Message to indicate the system clock has been initialized.
    /// </summary>
    public class SystemClockInitializedEvent : BaseMessage
    {
        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(SystemClockInitializedEvent lhs, SystemClockInitializedEvent rhs)
        {

            // Reference tests through object stop this operator from calling itself; equal when
            // both are null, unequal when only one is.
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
        public static bool operator !=(SystemClockInitializedEvent lhs, SystemClockInitializedEvent rhs)
        {
            // Defined through == so the result is always its exact opposite.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // Through the overloaded ==, this is true only when obj is null or not this type.
            if ((obj as SystemClockInitializedEvent) == (SystemClockInitializedEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    SystemClockInitializedEvent compareObj = (SystemClockInitializedEvent)obj;
                    // The event carries no data of its own, so matching base state means equal.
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
