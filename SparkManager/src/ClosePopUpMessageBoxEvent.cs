/*
 * Signals that a pop-up message box should close; it adds no fields and no XML handling of its
 * own, and equality reduces to a type check plus the base comparison.
 */
using System;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class ClosePopUpMessageBoxEvent : public BaseMessage 
    /// </summary>

    public class ClosePopUpMessageBoxEvent : BaseMessage
    {
        /// <summary>
        /// Null operands are tested as object references so the call does not recurse into this
        /// operator.
        /// </summary>
        public static bool operator ==(ClosePopUpMessageBoxEvent lhs, ClosePopUpMessageBoxEvent rhs)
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

        public static bool operator !=(ClosePopUpMessageBoxEvent lhs, ClosePopUpMessageBoxEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a ClosePopUpMessageBoxEvent, including null, is unequal;
            // otherwise the result is whatever the base comparison gives.
            if ((obj as ClosePopUpMessageBoxEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ClosePopUpMessageBoxEvent rhs = (ClosePopUpMessageBoxEvent)obj;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
