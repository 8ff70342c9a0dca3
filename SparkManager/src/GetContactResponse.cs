using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Response carrying one contact. A null contact is neither written nor read back.
    /// </summary>
    public class GetContactResponse : BaseResponse {
        public Contact contact;
		
        /// <summary>
        /// The casts to object in the null check keep it from calling this operator again.
        /// </summary>
        public static bool operator ==(GetContactResponse lhs, GetContactResponse rhs) {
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

        public static bool operator !=(GetContactResponse lhs, GetContactResponse rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            GetContactResponse p = obj as GetContactResponse;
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
        /// Only the base hash is used. The contact field plays no part in it.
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
        /// When GetElement returns "", contact keeps its previous value, which is null on a new
        /// instance.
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
