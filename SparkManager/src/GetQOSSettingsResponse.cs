/*
 * Returns QOSParameters in a response. Equality compares the BaseResponse part and then
 * qosParameters with QOSParameters' != operator. The parameters' own properties are written inside
 * a qosParameters element. They are read back into a new QOSParameters only when that element
 * yields text.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetQOSSettingsResponse : BaseResponse
    {
        public QOSParameters qosParameters;

        /// <summary>
        /// Null operands are resolved here. Every other case goes to Equals.
        /// </summary>
        public static bool operator == (GetQOSSettingsResponse lhs, GetQOSSettingsResponse rhs) 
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

        public static bool operator != (GetQOSSettingsResponse lhs, GetQOSSettingsResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetQOSSettingsResponse e = obj as GetQOSSettingsResponse;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            // Two responses with null qosParameters are equal, provided their base parts match.
            if (qosParameters != (QOSParameters)e.qosParameters) return false;

            return true;
        }

        /// <summary>
        /// The hash comes only from the base class, so qosParameters has no effect on it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Null parameters are omitted entirely, not written as an empty element.
            if (qosParameters != null)
            {
                xmlWriter.WriteStartElement(null, "qosParameters", null);
                qosParameters.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string ele = GetElement(sXML, "qosParameters");
            // An empty result keeps the existing qosParameters, which is null for a freshly
            // constructed response.
            if (ele != "")
            {
                qosParameters = new QOSParameters();
                qosParameters.DeserializeProperties(ele);
            }
        }
    }
}
