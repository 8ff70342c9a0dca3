/*
 * Returns the connection id used to send an instant message, as a single connectionId XML element
 * written and read through the base helpers. The == operator treats two nulls as equal and one
 * null as unequal, and otherwise calls Equals. Equals accepts this type or a subclass, requires
 * the base class comparison to pass, and then compares connectionId.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SendIMMessageResponse : BaseResponse
    {
        public int				connectionId;
        
        
        /// <summary>
        /// The casts to object make the null tests reference comparisons, so this operator is not
        /// re-entered for them.
        /// </summary>
        public static bool operator == (SendIMMessageResponse lhs, SendIMMessageResponse rhs)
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
        
        
        public static bool operator != (SendIMMessageResponse lhs, SendIMMessageResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            SendIMMessageResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as SendIMMessageResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (SendIMMessageResponse)obj;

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
            // Written on every call; the response has no presence flag for this id.
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
        }
    }
}
