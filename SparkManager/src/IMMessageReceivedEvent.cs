/*
 * Delivers an incoming instant message together with the connection it belongs to.
 * SerializeProperties writes connectionId and message as two XML child elements, and
 * DeserializeProperties reads them back by name, parsing the integer through GetElementAsInt.
 * Equality is by value: the == operator returns true for two nulls and false for one null, and
 * otherwise Equals compares the type, base-class state, connectionId and the message text.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class IMMessageReceivedEvent : BaseMessage
    {
        public int				connectionId;
        public string			message;
        
        
        public static bool operator == (IMMessageReceivedEvent lhs, IMMessageReceivedEvent rhs)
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
        
        
        public static bool operator != (IMMessageReceivedEvent lhs, IMMessageReceivedEvent rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// The as test lets a derived event compare equal to this one when all the checked fields
        /// match.
        /// </summary>
        public override bool Equals (Object obj)
        {
            IMMessageReceivedEvent 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as IMMessageReceivedEvent == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (IMMessageReceivedEvent)obj;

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
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
            // The message element is written on every call, with no null check.
            xmlWriter.WriteElementString ("message", message);
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
            message = GetElement (sXML, "message");
        }
    }
}
