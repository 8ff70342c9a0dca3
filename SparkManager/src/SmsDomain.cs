/*
 * Stores four strings (id, country, carrier and smsDomain) and serializes each as an element of
 * the same name, reading them back by those names. Equality requires the base comparison plus an
 * exact, case-sensitive match of all four strings.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SmsDomain : XMLObject
    {
        public String id;
        public String country;
        public String carrier;
        public String smsDomain;

        public static bool operator ==(SmsDomain lhs, SmsDomain rhs)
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

        public static bool operator !=(SmsDomain lhs, SmsDomain rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as SmsDomain) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            SmsDomain msg = (SmsDomain)obj;

            // The first of four checks; the method returns false on the first field that differs.
            if (id != msg.id)
            {
                return false;
            }

            if (country != msg.country)
            {
                return false;
            }

            if (carrier != msg.carrier)
            {
                return false;
            }

            if (smsDomain != msg.smsDomain)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash is inherited from the base; none of the four strings feed into it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // No null guards: every field is written, whatever its value.
            xmlWriter.WriteElementString("id", id);
            xmlWriter.WriteElementString("country", country);
            xmlWriter.WriteElementString("carrier", carrier);
            xmlWriter.WriteElementString("smsDomain", smsDomain);
        }

        public override void DeserializeProperties(string sXML)
        {
            // Reads use the same four element names that SerializeProperties writes, so renaming
            // one side requires renaming the other.
            id = GetElement(sXML, "id");
            country = GetElement(sXML, "country");
            carrier = GetElement(sXML, "carrier");
            smsDomain = GetElement(sXML, "smsDomain");
        }
    }
}
