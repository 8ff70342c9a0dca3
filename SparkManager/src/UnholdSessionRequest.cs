/*
 * Requests an unhold on one connection and carries only its connectionId. SerializeProperties
 * writes that id as a child element, and DeserializeProperties parses it back from the XML string
 * under the same name. Equality compares the type, base-class state and the id. The == and !=
 * operators share one path: != negates ==, which handles null operands and otherwise delegates to
 * Equals.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UnholdSessionRequest : BaseRequest
    {
        public int				connectionId;
        
        
        public static bool operator == (UnholdSessionRequest lhs, UnholdSessionRequest rhs)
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
        
        
        public static bool operator != (UnholdSessionRequest lhs, UnholdSessionRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// The as test accepts derived instances, so comparison rests on the checked fields rather
        /// than the exact runtime type; a false result from base.Equals stops the comparison before
        /// connectionId is read.
        /// </summary>
        public override bool Equals (Object obj)
        {
            UnholdSessionRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as UnholdSessionRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (UnholdSessionRequest)obj;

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

            
            return result;
        }
        
        
        public override int GetHashCode ()
        {
            return (base.GetHashCode ());
        }
        
        
        public override void SerializeProperties (XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
        }
    }
}
