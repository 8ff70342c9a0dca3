using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Request carrying a single handle string.
    /// </summary>
    public class DeleteAllContactsRequest : BaseRequest {
        public string handle;

        /// <summary>
        /// Casting to object in the null checks stops this operator from recursing into itself.
        /// </summary>
        public static bool operator ==(DeleteAllContactsRequest lhs, DeleteAllContactsRequest rhs) {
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

        public static bool operator !=(DeleteAllContactsRequest lhs, DeleteAllContactsRequest rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            DeleteAllContactsRequest p = obj as DeleteAllContactsRequest;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (handle != p.handle) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash ignores handle and comes only from the base.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            // handle is written on every call, with no null check.
            xmlWriter.WriteElementString("handle",handle);
        }

        /// <summary>
        /// handle is always overwritten, even when the element is missing from sXML.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            handle = GetElement(sXML,"handle");
        }

    }
}
