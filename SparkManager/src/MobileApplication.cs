/*
 * Describes an item by four strings (id, language, manufacturer and model) and converts it to and
 * from XML, one element per field. Each field is read back by the element name it was written
 * under. Two instances are equal when the base comparison holds and all four strings match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class MobileApplication : XMLObject
    {
        public String id;
        public String language;
        public String manufacturer;
        public String model;

        public static bool operator ==(MobileApplication lhs, MobileApplication rhs)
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

        public static bool operator !=(MobileApplication lhs, MobileApplication rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as MobileApplication) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            MobileApplication msg = (MobileApplication)obj;

            // Fields are compared in declaration order and the first mismatch returns false;
            // comparison is case-sensitive by value, with two nulls counting as equal.
            if (id != msg.id)
            {
                return false;
            }

            if (language != msg.language)
            {
                return false;
            }

            if (manufacturer != msg.manufacturer)
            {
                return false;
            }

            if (model != msg.model)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Hash from the base only, so it stays the same when any of the four strings changes.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // All four fields are written with no null checks, in the same order
            // DeserializeProperties reads them.
            xmlWriter.WriteElementString("id", id);
            xmlWriter.WriteElementString("language", language);
            xmlWriter.WriteElementString("manufacturer", manufacturer);
            xmlWriter.WriteElementString("model", model);
        }

        public override void DeserializeProperties(string sXML)
        {
            // Each field is looked up by its own element name, independently of the others.
            id = GetElement(sXML, "id");
            language = GetElement(sXML, "language");
            manufacturer = GetElement(sXML, "manufacturer");
            model = GetElement(sXML, "model");
        }
    }
}
