/*
 * Answers an unhold request with the connection id, kept as one connectionId XML element for both
 * writing and reading. The == operator returns true for two null references and false when only
 * one is null, then calls Equals; != is simply its negation. Equals accepts this type or a
 * subclass, asks the base class to compare, then checks connectionId.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UnholdSessionResponse : BaseResponse
    {
        public int				connectionId;
        
        
        public static bool operator == (UnholdSessionResponse lhs, UnholdSessionResponse rhs)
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
        
        
        public static bool operator != (UnholdSessionResponse lhs, UnholdSessionResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// The cast after the as test cannot fail, because the as test has already returned false
        /// for anything that is not this type.
        /// </summary>
        public override bool Equals (Object obj)
        {
            UnholdSessionResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as UnholdSessionResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (UnholdSessionResponse)obj;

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
            // Parsed under the same element name SerializeProperties writes.
            connectionId = GetElementAsInt (sXML, "connectionId");
        }
    }
}
