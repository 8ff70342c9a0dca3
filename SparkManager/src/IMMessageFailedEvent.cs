/*
 * Reports that an instant message on a connection failed, with a numeric error code and a reason
 * text. The event derives from BaseMessage rather than a request or response base, and converts
 * its three fields to and from XML child elements named after them. SerializeProperties writes all
 * three elements in a fixed order, and DeserializeProperties reads them by name: the integers
 * through GetElementAsInt and the reason through GetElement. The == operator settles the null
 * cases and then calls Equals, which checks the type and base fields before comparing
 * connectionId, errorCode and reason in turn.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class IMMessageFailedEvent : BaseMessage
    {
        public int				connectionId;
        public int				errorCode;
        public string			reason;
        
        
        public static bool operator == (IMMessageFailedEvent lhs, IMMessageFailedEvent rhs)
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
        
        
        public static bool operator != (IMMessageFailedEvent lhs, IMMessageFailedEvent rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// Returns false at the first differing field; the string field compares by content through
        /// the string == operator.
        /// </summary>
        public override bool Equals (Object obj)
        {
            IMMessageFailedEvent 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as IMMessageFailedEvent == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (IMMessageFailedEvent)obj;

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
                    lhs.errorCode == rhs.errorCode
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.reason == rhs.reason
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
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
            xmlWriter.WriteElementString ("errorCode", Convert.ToString (errorCode));
            // No guard surrounds reason, so its element is written on every call, even when the
            // field is null.
            xmlWriter.WriteElementString ("reason", reason);
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
            errorCode = GetElementAsInt (sXML, "errorCode");
            reason = GetElement (sXML, "reason");
        }
    }
}
