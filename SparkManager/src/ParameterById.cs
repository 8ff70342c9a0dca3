/*
 * Same shape as Parameter but keyed by an integer id: the id and an optional nested Value are
 * converted to and from XML, with the Value's elements nested inside a value element. Equality
 * compares the id, then the Value by content through Value's overloaded operator.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class ParameterById : XMLObject
    {
        public int id;
        public Value value;

        public static bool operator ==(ParameterById lhs, ParameterById rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(ParameterById lhs, ParameterById rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            ParameterById lhs = obj as ParameterById;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            ParameterById rhs = (ParameterById)obj;

            if (id != rhs.id)
                return false;
            // Value's != treats two nulls as equal and one null as different, without calling
            // Equals on null.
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
            // The id is always written as decimal text, so 42 becomes "42".
            xmlWriter.WriteElementString("id", Convert.ToString(id));
            if (value != (Value)null)
            {
                xmlWriter.WriteStartElement(null, "value", null);
                value.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            id = GetElementAsInt(sXML, "id");
            string value_element = GetElement(sXML, "value");
            // Empty value text means no Value is built, so the field keeps its previous contents.
            if (value_element != "")
            {
                value = new Value();
                value.DeserializeProperties(value_element);
            }
        }
    }
}
