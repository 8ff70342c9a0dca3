/*
 * Returns a set of QOSParameters under the element name data. Equality requires the BaseResponse
 * part and data to match, using QOSParameters' != operator. When data is non-null, serialization
 * nests its properties in a data element. Deserialization creates new parameters only when that
 * element yields text.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class ResetQOSParametersResponse : BaseResponse
    {
        public QOSParameters data;

        /// <summary>
        /// ReferenceEquals is used so the null checks don't re-enter this operator.
        /// </summary>
        public static bool operator == (ResetQOSParametersResponse lhs, ResetQOSParametersResponse rhs) 
        {
            // ref http://msdn.microsoft.com/en-us/library/ms173147.aspx?ppud=4
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null)) 
            {
                if (Object.ReferenceEquals(rhs, null)) 
                {
                    // null == null = true.
                    return true;
                }   
                        
                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator != (ResetQOSParametersResponse lhs, ResetQOSParametersResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            ResetQOSParametersResponse e = obj as ResetQOSParametersResponse;

            // Anything that is not a ResetQOSParametersResponse becomes null after the as cast and
            // is reported unequal.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            if (data != (QOSParameters)e.data) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Without data, nothing is written for this class.
            if (data != null)
            {
                xmlWriter.WriteStartElement(null, "data", null);
                data.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string ele = GetElement(sXML, "data");
            // A missing or empty data element leaves data untouched instead of allocating empty
            // parameters.
            if (ele != "")
            {
                data = new QOSParameters();
                data.DeserializeProperties(ele);
            }
        }
    }
}
