/*
 * Holds the connection id returned for an accepted session, with value equality and XML
 * conversion. The == operator sorts out null operands and then calls Equals, which requires this
 * type or a subclass and a match from the base class's comparison, and then compares connectionId.
 * SerializeProperties writes a single connectionId element, and DeserializeProperties parses it
 * back as an integer from the XML string.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class AcceptSessionResponse : BaseResponse
    {
        public int				connectionId;
        
        
        public static bool operator == (AcceptSessionResponse lhs, AcceptSessionResponse rhs)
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
        
        
        public static bool operator != (AcceptSessionResponse lhs, AcceptSessionResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// obj as AcceptSessionResponse == null parses as (obj as AcceptSessionResponse) == null
        /// and so runs the overloaded operator, which returns without recursing because it only
        /// reaches Equals when both sides are non-null.
        /// </summary>
        public override bool Equals (Object obj)
        {
            AcceptSessionResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as AcceptSessionResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (AcceptSessionResponse)obj;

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
