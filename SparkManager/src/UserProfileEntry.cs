/*
 * Holds a profile entry (an integer id, a name, an applyQoS flag and optional nested
 * QOSParameters) and converts it to and from XML. Unlike UserProfile, the id and name are always
 * written. Only qosParameters is optional, and it is nested inside its own element. Equals
 * compares all four fields once base.Equals agrees.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserProfileEntry : XMLObject
    {
        public int id;
        public string name;
        public bool applyQoS;
        public QOSParameters qosParameters;

        /// <summary>
        /// Object casts keep the null tests as reference checks. Both null is equal; one null is
        /// not.
        /// </summary>
        public static bool operator ==(UserProfileEntry lhs, UserProfileEntry rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(UserProfileEntry lhs, UserProfileEntry rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            UserProfileEntry lhs = obj as UserProfileEntry;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            UserProfileEntry rhs = (UserProfileEntry)obj;

            if (id != rhs.id)
                return false;
            if (name != rhs.name)
                return false;
            if (applyQoS != rhs.applyQoS)
                return false;
            // Compared through QOSParameters' own != rather than field by field here.
            if (qosParameters != rhs.qosParameters)
                return false;
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses none of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The id goes out as decimal text, so 7 becomes "7", and is read back with
            // GetElementAsInt.
            xmlWriter.WriteElementString("id", Convert.ToString(id));
            xmlWriter.WriteElementString("name", name);
            WriteBoolElement(xmlWriter, "applyQoS", applyQoS);
            // A null qosParameters writes no element. On read, empty element text leaves the field
            // as it was.
            if (qosParameters != (QOSParameters)null)
            {
                xmlWriter.WriteStartElement(null, "qosParameters", null);
                qosParameters.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            id = GetElementAsInt(sXML, "id");
            name = GetElement(sXML, "name");
            applyQoS = GetElementAsBool(sXML, "applyQoS");
            string qosParameters_element = GetElement(sXML, "qosParameters");
            if (qosParameters_element != "")
            {
                qosParameters = new QOSParameters();
                qosParameters.DeserializeProperties(qosParameters_element);
            }
        }
    }
}
