/*
 * Request to switch the display backlight on or off, and its response. The request holds a single
 * enabled flag that joins equality after the base comparison and is written and read through the
 * shared boolean element helpers. The response adds nothing beyond its base class, so two
 * responses compare equal when they are the same type and base.Equals agrees.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SetDisplayBacklightRequest : BaseRequest
    {
        /// <summary>
        /// Has no initializer, so a new request has enabled false until it is set or read, unlike
        /// the status event, whose flag starts true.
        /// </summary>
        public bool enabled;

        public static bool operator ==(SetDisplayBacklightRequest lhs, SetDisplayBacklightRequest rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetDisplayBacklightRequest lhs, SetDisplayBacklightRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A null or foreign obj becomes null, and the == overload returns from its reference
            // checks without calling Equals, so the check does not recurse.
            if (obj as SetDisplayBacklightRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            SetDisplayBacklightRequest otherObj = (SetDisplayBacklightRequest)obj;

            // Check all class specific properties
            if (this.enabled != otherObj.enabled) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Uses WriteBoolElement rather than WriteElementString so the text form matches what
            // GetElementAsBool reads.
            WriteBoolElement(xmlWriter, "enabled", enabled);
        }

        public override void DeserializeProperties(string sXML)
        {
            enabled = GetElementAsBool(sXML, "enabled");
        }
    }

    public class SetDisplayBacklightResponse : BaseResponse
    {
        public static bool operator ==(SetDisplayBacklightResponse lhs, SetDisplayBacklightResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetDisplayBacklightResponse lhs, SetDisplayBacklightResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // No fields of its own: equality is this type check plus base.Equals.
            if (obj as SetDisplayBacklightResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            SetDisplayBacklightResponse otherObj = (SetDisplayBacklightResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
