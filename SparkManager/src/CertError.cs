/*
 * Holds an error as an int category and a long error code and moves both to and from XML as
 * decimal text in "category" and "errorCode" elements. Two instances are equal when the base
 * comparison holds and both numbers match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class CertError : XMLObject
    {
        public int category;
        /// <summary>
        /// Declared long and read with GetElementAsLong to match that width, while category uses
        /// the int reader.
        /// </summary>
        public long errorCode;

        public static bool operator ==(CertError lhs, CertError rhs)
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

        public static bool operator !=(CertError lhs, CertError rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as CertError) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            CertError msg = (CertError)obj;

            // Integer comparison, checked before the error code; either mismatch returns false.
            if (category != msg.category)
            {
                return false;
            }

            if (errorCode != msg.errorCode)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base only; category and errorCode do not affect it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Convert.ToString gives the decimal text of each number, so category 3 becomes "3"
            // and an errorCode of 5000000000, which is too big for an int, becomes "5000000000".
            xmlWriter.WriteElementString("category", Convert.ToString(category));
            xmlWriter.WriteElementString("errorCode", Convert.ToString(errorCode));
        }

        public override void DeserializeProperties(string sXML)
        {
            category = GetElementAsInt(sXML, "category");
            errorCode = GetElementAsLong(sXML, "errorCode");
        }
    }
}
