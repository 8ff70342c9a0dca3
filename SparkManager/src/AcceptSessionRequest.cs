/*
 * Carries the connection id and media type for accepting a session, and converts them to and from
 * XML child elements. SerializeProperties writes connectionId and type, and DeserializeProperties
 * reads the same names back, so the two must change together when a field is added. Equality is by
 * value: the == operator settles null operands and then defers to Equals, which checks the runtime
 * type, the base class's comparison and then each field here.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class AcceptSessionRequest : BaseRequest
    {
        public int				connectionId;
        public MediaType.TYPE	type;
        
        
        /// <summary>
        /// The null tests cast to object, so they compare references and do not call this operator
        /// again.
        /// </summary>
        public static bool operator == (AcceptSessionRequest lhs, AcceptSessionRequest rhs)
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
        
        
        public static bool operator != (AcceptSessionRequest lhs, AcceptSessionRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// Derived instances also pass the as test; the first field that differs ends the
        /// comparison with false.
        /// </summary>
        public override bool Equals (Object obj)
        {
            AcceptSessionRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as AcceptSessionRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (AcceptSessionRequest)obj;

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
                    lhs.type == rhs.type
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
            // The enum travels as the name MediaType.GetNameFromType gives and comes back through
            // GetTypeFromName, so the two lookups must agree for type to survive a round trip.
            xmlWriter.WriteElementString ("type", MediaType.GetNameFromType (type));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
            type = MediaType.GetTypeFromName (GetElement (sXML, "type"));
        }
    }
}
