/*
 * Pairs a code string with a name string and moves them to and from XML, one element each, read
 * back by the same element names. Two instances are equal when the base comparison holds and both
 * strings match exactly.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class CountryCode : XMLObject
    {
        public String code;
        public String name;

        public static bool operator ==(CountryCode lhs, CountryCode rhs)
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

        public static bool operator !=(CountryCode lhs, CountryCode rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as CountryCode) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            CountryCode msg = (CountryCode)obj;

            // Comparison is by value and case-sensitive, so "us" and "US" differ, while two nulls
            // count as equal.
            if (code != msg.code)
            {
                return false;
            }

            if (name != msg.name)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Only the base supplies the hash; code and name are left out of it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Both strings are written without a null check, under the element names
            // DeserializeProperties looks for.
            xmlWriter.WriteElementString("code", code);
            xmlWriter.WriteElementString("name", name);
        }

        public override void DeserializeProperties(string sXML)
        {
            code = GetElement(sXML, "code");
            name = GetElement(sXML, "name");
        }
    }
}
