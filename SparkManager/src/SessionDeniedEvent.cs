/*
 * Signals that a session on a connection was denied, giving a numeric denial code. Both integers
 * are written as connectionId and denialCode elements and parsed back by name with
 * GetElementAsInt. Unlike DenySessionRequest, this event carries no reason text. Equality goes
 * through == for null handling and then Equals for the type check, the base class and the two
 * integer fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SessionDeniedEvent : BaseMessage
    {
        public int				connectionId;
        public int				denialCode;
        
        
        public static bool operator == (SessionDeniedEvent lhs, SessionDeniedEvent rhs)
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
        
        
        public static bool operator != (SessionDeniedEvent lhs, SessionDeniedEvent rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// Returns false as soon as connectionId or denialCode differs; for example, 4 and 2
        /// against 4 and 3 fails on denialCode.
        /// </summary>
        public override bool Equals (Object obj)
        {
            SessionDeniedEvent 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as SessionDeniedEvent == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (SessionDeniedEvent)obj;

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
                    lhs.denialCode == rhs.denialCode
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
            // Both elements are written on every call, so a denialCode of 0 is still sent.
            xmlWriter.WriteElementString ("denialCode", Convert.ToString (denialCode));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
            denialCode = GetElementAsInt (sXML, "denialCode");
        }
    }
}
