/*
 * Holds a value that may carry a bool, an int and a string, each optional. The two Specified flags
 * mark which numeric forms are present, and a null stringValue marks the string as absent. Only
 * present forms are written, and on read each flag is set from whether its element was found.
 * Parameter and ParameterById nest this class and compare it through its operators.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class Value : XMLObject
    {
        public bool boolValue;
        /// <summary>
        /// When false, boolValue is not written and its content is not carried in the XML.
        /// </summary>
        public bool boolValueSpecified;
        public int intValue;
        public bool intValueSpecified;
        public string stringValue;

        public static bool operator ==(Value lhs, Value rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(Value lhs, Value rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            Value lhs = obj as Value;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            Value rhs = (Value)obj;

            // All five fields are compared, including values whose Specified flag is false, so
            // leftover numbers can make two otherwise matching Values differ.
            if (boolValue != rhs.boolValue)
                return false;
            if (boolValueSpecified != rhs.boolValueSpecified)
                return false;
            if (intValue != rhs.intValue)
                return false;
            if (intValueSpecified != rhs.intValueSpecified)
                return false;
            if (stringValue != rhs.stringValue)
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
            if (boolValueSpecified)
            {
                WriteBoolElement(xmlWriter, "boolValue", boolValue);
            }
            if (intValueSpecified)
            {
                xmlWriter.WriteElementString("intValue", Convert.ToString(intValue));
            }
            // Null means no string, while an empty string is still written as an element.
            if (stringValue != (string)null)
            {
                xmlWriter.WriteElementString("stringValue", stringValue);
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // One flag variable serves both reads, and each Specified field copies it right after
            // its own call.
            bool specified = false;
            boolValue = GetElementAsBool(sXML, "boolValue", ref specified);
            boolValueSpecified = specified;
            intValue = GetElementAsInt(sXML, "intValue", ref specified);
            intValueSpecified = specified;
            stringValue = GetElement(sXML, "stringValue");
        }
    }
}
