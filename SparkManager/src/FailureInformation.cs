/*
 * Pairs a name with an integer error code and converts the pair to and from XML as name and error
 * elements. Equals compares both fields by value once base.Equals agrees, and == adds null
 * handling.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class FailureInformation : XMLObject
    {
        public string name;
        public int error;

        /// <summary>
        /// Object casts keep the null tests as reference checks. Both null is equal; one null is
        /// not.
        /// </summary>
        public static bool operator ==(FailureInformation lhs, FailureInformation rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(FailureInformation lhs, FailureInformation rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            FailureInformation lhs = obj as FailureInformation;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            FailureInformation rhs = (FailureInformation)obj;

            if (name != rhs.name)
                return false;
            if (error != rhs.error)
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
            // The code is written as decimal text, so -5 becomes "-5", and it is read back with
            // GetElementAsInt.
            xmlWriter.WriteElementString("error", Convert.ToString(error));
        }

        public override void DeserializeProperties(string sXML)
        {
            name = GetElement(sXML, "name");
            error = GetElementAsInt(sXML, "error");
        }
    }
}
