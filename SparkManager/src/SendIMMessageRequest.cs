/*
 * Sends an instant message whose connection id and remote address are each optional in the XML, so
 * either, both or neither may be present. connectionId is written only when connectionIdSpecified
 * is true, remoteAddress only when it is not null, and message on every call. On reading, the flag
 * comes from the ref result of the connectionId lookup, and the two strings are read by name.
 * Equality compares the type, the base class and all four fields, with strings compared by
 * content.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SendIMMessageRequest : BaseRequest
    {
        public int				connectionId;
        /// <summary>
        /// Decides whether connectionId is written; a connection id set without this flag never
        /// reaches the XML.
        /// </summary>
        public bool				connectionIdSpecified;
        public string			remoteAddress;
        public string			message;
        
        
        public static bool operator == (SendIMMessageRequest lhs, SendIMMessageRequest rhs)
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
        
        
        public static bool operator != (SendIMMessageRequest lhs, SendIMMessageRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            SendIMMessageRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as SendIMMessageRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (SendIMMessageRequest)obj;

            result = true;


            if 
            (
                ! (
                    lhs.connectionId == rhs.connectionId
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.connectionIdSpecified == rhs.connectionIdSpecified
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.remoteAddress == rhs.remoteAddress
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.message == rhs.message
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
            if (connectionIdSpecified)
            {
                xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
            }

            // For example, connectionId 5 with the flag set and remoteAddress null produces only
            // the connectionId and message elements.
            if (remoteAddress != null)
            {
                xmlWriter.WriteElementString ("remoteAddress", remoteAddress);
            }

            xmlWriter.WriteElementString ("message", message);
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            // Must be assigned before it is passed by ref; whatever the lookup leaves in it
            // becomes connectionIdSpecified.
            bool    foundConnectionId = false;
            
            connectionId = GetElementAsInt (sXML, "connectionId", ref foundConnectionId);
            connectionIdSpecified = foundConnectionId;
            // remoteAddress has no presence flag, so its value after reading depends only on what
            // GetElement returns for the element.
            remoteAddress = GetElement (sXML, "remoteAddress");
            message = GetElement (sXML, "message");
        }
    }
}
