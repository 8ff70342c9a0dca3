using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    /// <summary>
    /// Request giving a list type and a path for an import.
    /// </summary>
    public class ImportContactListRequest : BaseRequest {
        public ImportExportType.TYPE type;
        public string path;

        /// <summary>
        /// Casting to object in the null checks stops this operator from recursing into itself.
        /// </summary>
        public static bool operator ==(ImportContactListRequest lhs, ImportContactListRequest rhs) {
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

        public static bool operator !=(ImportContactListRequest lhs, ImportContactListRequest rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            ImportContactListRequest p = obj as ImportContactListRequest;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (type != p.type) {
                return false;
            }
            if (path != p.path) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash comes from the base alone. type and path do not feed it.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            // type is written as a name, so GetNameFromType and GetTypeFromName must map each
            // value both ways for a round trip to keep it.
            xmlWriter.WriteElementString("type",ImportExportType.GetNameFromType(type));
            xmlWriter.WriteElementString("path",path);
        }

        public override void DeserializeProperties(string sXML) {
            // Both fields are always overwritten, even when their elements are missing from sXML.
            type = ImportExportType.GetTypeFromName(GetElement(sXML,"type"));
            path = GetElement(sXML,"path");
        }

    }
}
