using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Response returning an int id, which is written in its decimal string form.
    /// </summary>
    public class AddContactResponse : BaseResponse {
        public int id;

        /// <summary>
        /// Casting to object in the null test avoids re-entering this operator.
        /// </summary>
        public static bool operator ==(AddContactResponse lhs, AddContactResponse rhs) {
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

        public static bool operator !=(AddContactResponse lhs, AddContactResponse rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            AddContactResponse p = obj as AddContactResponse;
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

            return true;
        }

        /// <summary>
        /// The hash ignores id and comes only from the base.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            xmlWriter.WriteElementString("id",Convert.ToString(id));
        }

        /// <summary>
        /// id is always overwritten, whatever GetElementAsInt returns when the element is absent.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            id = GetElementAsInt(sXML,"id");
        }

    }
}
