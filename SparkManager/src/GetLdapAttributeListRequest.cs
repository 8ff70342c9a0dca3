/*
 * Names the server whose attribute list is requested, carried as one serverName string.
 * SerializeProperties writes it as a child element, and DeserializeProperties reads it back by the
 * same name through the base GetElement helper. The == operator handles null operands itself and
 * otherwise calls Equals. Equals checks the type and the base class's fields, then compares
 * serverName by string content, so two different string instances with the same text match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetLdapAttributeListRequest : BaseRequest
    {
        public string			serverName;
        
        
        public static bool operator == (GetLdapAttributeListRequest lhs, GetLdapAttributeListRequest rhs)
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
        
        
        public static bool operator != (GetLdapAttributeListRequest lhs, GetLdapAttributeListRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            GetLdapAttributeListRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as GetLdapAttributeListRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (GetLdapAttributeListRequest)obj;

            result = true;


            if 
            (
                ! (
                    lhs.serverName == rhs.serverName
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
            // No null check guards this element, so serverName is written on every call, unlike
            // the optional elements in other messages.
            xmlWriter.WriteElementString ("serverName", serverName);
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            serverName = GetElement (sXML, "serverName");
        }
    }
}
