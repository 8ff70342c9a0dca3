/*
 * Represents a button press as a message: the pressed button is written to a single "button" XML
 * element as its name and read back from it, and two events are equal when the base message
 * matches and the button types are the same.
 */
using System;

namespace SparkManager
{
    public class ButtonPressedEvent : BaseMessage
    {
        /// <summary>
        /// Held as the enum value in memory; only the name produced by Button.GetNameFromType is
        /// written to XML.
        /// </summary>
        public Button.TYPE button;

        /// <summary>
        /// Null-safe equality: two nulls are equal and exactly one null is unequal; only when both
        /// are non-null does the virtual Equals decide.
        /// </summary>
        public static bool operator ==(ButtonPressedEvent lhs, ButtonPressedEvent rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(ButtonPressedEvent lhs, ButtonPressedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // This null test calls the overloaded == above, which returns after its
            // ReferenceEquals checks, so it never calls back into Equals.
            if ((obj as ButtonPressedEvent) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            ButtonPressedEvent msg = (ButtonPressedEvent)obj;

            if (button != msg.button)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes only from the base object; the button field is not part of it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("button", Button.GetNameFromType(button));
        }

        public override void DeserializeProperties(string sXML)
        {
            button = Button.GetTypeFromName(GetElement(sXML, "button"));
        }
    }
}
