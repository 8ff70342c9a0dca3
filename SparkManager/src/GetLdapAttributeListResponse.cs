/*
 * Wraps one LdapAttributeData result inside a data element. When data is set, SerializeProperties
 * opens the data element and lets the nested object write its own children inside it.
 * DeserializeProperties extracts the data element with GetElement and hands it to a fresh
 * LdapAttributeData. Equality compares data with whatever == operator LdapAttributeData provides.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetLdapAttributeListResponse : BaseResponse
    {
        public LdapAttributeData			data;
        
        
        public static bool operator == (GetLdapAttributeListResponse lhs, GetLdapAttributeListResponse rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }

            return lhs.Equals (rhs);
        }
        
        
        public static bool operator != (GetLdapAttributeListResponse lhs, GetLdapAttributeListResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            GetLdapAttributeListResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as GetLdapAttributeListResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (GetLdapAttributeListResponse)obj;

            result = true;


            if 
            (
                ! (
                    lhs.data == rhs.data
                )
            )
            {
                return false;
            }

            
            return result;
        }
        
        
        public override int GetHashCode ()
        {
            return (base.GetHashCode ());
        }
        
        
        public override void SerializeProperties (XmlTextWriter xmlWriter)
        {
            // A null data writes nothing at all, so the output then has no data element.
            if (data != null)
            {
                xmlWriter.WriteStartElement (null, "data", null);

                data.SerializeProperties (xmlWriter);

                xmlWriter.WriteEndElement ();
            }
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            string outerXml;
            
            outerXml = GetElement (sXML, "data");
            
            // When GetElement yields an empty string, no object is built and the field keeps
            // whatever it held, which is null on a new instance.
            if (outerXml != "")
            {
                // A new instance is made for each parse, so an existing data object is replaced
                // rather than filled in.
                data = new LdapAttributeData ();
                data.DeserializeProperties (outerXml);
            }  
        }
    }
}
