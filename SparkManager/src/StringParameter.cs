/*
 * Holds a name, an alias and a value as strings and converts them to and from XML. Name and alias
 * are optional on output, while value is always written. ConfigData compares its entries through
 * this class's operators, so equality here is by all three strings.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class StringParameter : XMLObject
    {
        public string name;
        public string alias;
        public string value;

        /// <summary>
        /// Object casts keep the null tests as reference checks. Both null is equal, one null is
        /// not, and Equals is only reached with two non-null operands.
        /// </summary>
        public static bool operator ==(StringParameter lhs, StringParameter rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(StringParameter lhs, StringParameter rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            StringParameter lhs = obj as StringParameter;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            StringParameter rhs = (StringParameter)obj;

            if (name != rhs.name)
                return false;
            if (alias != rhs.alias)
                return false;
            if (value != rhs.value)
                return false;
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses none of the three strings.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null name or alias writes no element, while a non-null empty string still writes
            // one.
            if (name != (string)null)
            {
                xmlWriter.WriteElementString("name", name);
            }
            if (alias != (string)null)
            {
                xmlWriter.WriteElementString("alias", alias);
            }
            xmlWriter.WriteElementString("value", value);
        }

        /// <summary>
        /// All three are assigned on read, so a null name or alias that was skipped on write is
        /// replaced by GetElement's result for a missing element.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            name = GetElement(sXML, "name");
            alias = GetElement(sXML, "alias");
            value = GetElement(sXML, "value");
        }
    }
}
