using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Request carrying the changed contact. Nothing is written for it when contact is null.
    /// </summary>
    public class ChangeContactRequest : BaseRequest {
        public Contact contact;
		
        /// <summary>
        /// Casting to object in the null checks stops this operator from recursing into itself.
        /// </summary>
        public static bool operator ==(ChangeContactRequest lhs, ChangeContactRequest rhs) {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs)) {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null)) {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(ChangeContactRequest lhs, ChangeContactRequest rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            ChangeContactRequest p = obj as ChangeContactRequest;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (contact != p.contact) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash comes from the base alone, so the contact field does not change it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if (contact != null) {
                xmlWriter.WriteStartElement(null,"contact",null);
                contact.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// An empty result from GetElement leaves contact untouched rather than clearing it.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            string sContact = GetElement(sXML,"contact");
            if (sContact != "") {
                contact = new Contact();
                contact.DeserializeProperties(sContact);
            }
        }
    }
}
