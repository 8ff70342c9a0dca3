/*
 * Returns the current AccessControlSettings in a response. Equality runs the BaseResponse
 * comparison first and then compares data with AccessControlSettings' != operator. On output the
 * settings are nested inside a data element, and on input they are rebuilt from that element. A
 * missing payload is simply left out in both directions.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetAccessControlSettingsResponse : BaseResponse
    {
        public AccessControlSettings data;

        /// <summary>
        /// The null checks live here so that Equals is called only on a non-null left operand.
        /// </summary>
        public static bool operator == (GetAccessControlSettingsResponse lhs, GetAccessControlSettingsResponse rhs) 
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

        public static bool operator != (GetAccessControlSettingsResponse lhs, GetAccessControlSettingsResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetAccessControlSettingsResponse e = obj as GetAccessControlSettingsResponse;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            if (data != (AccessControlSettings)e.data) return false;

            return true;
        }

        /// <summary>
        /// Fields in this class are not mixed into the hash, so responses that differ only in data
        /// collide, which is still consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Skipping null data means a response with no settings serializes to nothing beyond
            // what the base class writes.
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
            // Only a non-empty element creates a new AccessControlSettings, so an empty reply
            // keeps data null.
            if (ele != "")
            {
                data = new AccessControlSettings();
                data.DeserializeProperties(ele);
            }
        }
    }
}
