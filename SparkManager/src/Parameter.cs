/*
 * Pairs a name with an optional nested Value and converts them to and from XML. The Value's own
 * elements are written inside a value element and parsed from that element's text. Equality
 * compares the name and then the Value through Value's overloaded operator, so two Parameters
 * match when their Values have equal content.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class Parameter : XMLObject
    {
        public string name;
        public Value value;

        public static bool operator ==(Parameter lhs, Parameter rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(Parameter lhs, Parameter rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            Parameter lhs = obj as Parameter;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            Parameter rhs = (Parameter)obj;

            if (name != rhs.name)
                return false;
            // Value's != handles null, so two null values are equal and one null is not.
            if (value != rhs.value)
                return false;
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses neither field.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("name", name);
            // A null value writes no value element at all.
            if (value != (Value)null)
            {
                xmlWriter.WriteStartElement(null, "value", null);
                value.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            name = GetElement(sXML, "name");
            string value_element = GetElement(sXML, "value");
            // Empty value element text is treated the same as no element: no Value is created, and
            // the field keeps whatever it held before.
            if (value_element != "")
            {
                value = new Value();
                value.DeserializeProperties(value_element);
            }
        }
    }
}
