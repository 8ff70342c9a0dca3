/*
 * Wraps one integer error code as a message that writes itself as an errorCode element, reads it
 * back by that name, and is equal to another only when the base fields and the code match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class EncryptionErrorEvent : BaseMessage
    {
        public int errorCode;
        public static bool operator ==(EncryptionErrorEvent lhs, EncryptionErrorEvent rhs)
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
                return (lhs.Equals(rhs));
        }
        public static bool operator !=(EncryptionErrorEvent lhs, EncryptionErrorEvent rhs)
        {
            return !(lhs == rhs);
        }
        public override bool Equals(object obj)
        {
            // The overloaded == is true only when the cast is null, so a null or differently typed
            // argument returns false here.
            if (obj as EncryptionErrorEvent == (EncryptionErrorEvent)null) return false;
            // Return true if the fields match:
            if (!base.Equals(obj)) return false;
            EncryptionErrorEvent m1 = (EncryptionErrorEvent)obj;
            if (!(this.errorCode == m1.errorCode)) return false;
            return true;
        }
        // override object.GetHashCode
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Convert.ToString gives the decimal text of the code, so 42 is written as "42" and
            // read back by the same element name.
            xmlWriter.WriteElementString("errorCode", Convert.ToString(this.errorCode));
        }

        public override void DeserializeProperties(string sXML)
        {
            this.errorCode = GetElementAsInt(sXML,"errorCode");
        }
    }
}
