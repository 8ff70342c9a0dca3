using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Request that sets or clears favor on a contact, which is given both by int id and by
    /// stringId.
    /// </summary>
    public class FavorContactRequest : BaseRequest {
        public int id;
        public string stringId;
        public bool favor;
        public bool isPersonal;

        /// <summary>
        /// Casting to object in the null checks stops this operator from recursing into itself.
        /// </summary>
        public static bool operator ==(FavorContactRequest lhs, FavorContactRequest rhs) {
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

        public static bool operator !=(FavorContactRequest lhs, FavorContactRequest rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            FavorContactRequest p = obj as FavorContactRequest;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (id != p.id) {
                return false;
            }
            if (stringId != p.stringId) {
                return false;
            }
            if (favor != p.favor) {
                return false;
            }
            if (isPersonal != p.isPersonal) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash comes from the base alone. None of the four fields feed it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            // All four fields are written on every call. The two bools go through
            // WriteBoolElement, whose format GetElementAsBool must read back.
            xmlWriter.WriteElementString("id",Convert.ToString(id));
            xmlWriter.WriteElementString("stringId",stringId);
            WriteBoolElement(xmlWriter,"favor",favor);
            WriteBoolElement(xmlWriter,"isPersonal",isPersonal);
        }

        public override void DeserializeProperties(string sXML) {
            // Every field is overwritten, even when its element is missing from sXML.
            id = GetElementAsInt(sXML,"id");
            stringId = GetElement(sXML,"stringId");
            favor = GetElementAsBool(sXML,"favor");
            isPersonal = GetElementAsBool(sXML,"isPersonal");
        }

    }
}
