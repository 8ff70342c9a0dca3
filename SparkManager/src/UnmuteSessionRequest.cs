/*
 * Asks for media of one type to be unmuted on a connection, optionally within a conference; its
 * fields match the mute request field for field. conferenceId is written only while
 * conferenceIdSpecified is true. Reading sets that flag from the ref result of the conferenceId
 * lookup, which keeps the pair in step. The media type travels as the name from
 * MediaType.GetNameFromType and is restored with GetTypeFromName. Equality compares the runtime
 * type, the base class and the four fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UnmuteSessionRequest : BaseRequest
    {
        public int				connectionId;
        public int				conferenceId;
        /// <summary>
        /// Set this together with conferenceId; when it is false, conferenceId is left out of the
        /// XML whatever it holds.
        /// </summary>
        public bool				conferenceIdSpecified;
        public MediaType.TYPE	type;
        
        
        public static bool operator == (UnmuteSessionRequest lhs, UnmuteSessionRequest rhs)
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
        
        
        public static bool operator != (UnmuteSessionRequest lhs, UnmuteSessionRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            UnmuteSessionRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as UnmuteSessionRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (UnmuteSessionRequest)obj;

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
                    lhs.conferenceId == rhs.conferenceId
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.conferenceIdSpecified == rhs.conferenceIdSpecified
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

            // For example, connectionId 3 and conferenceId 9 with the flag true yield
            // connectionId, conferenceId and type elements in that order.
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString ("conferenceId", Convert.ToString (conferenceId));
            }

            xmlWriter.WriteElementString ("type", MediaType.GetNameFromType (type));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            // Initialized because a ref argument must hold a value before the call; its value
            // afterwards becomes conferenceIdSpecified.
            bool    foundConferenceId = false;
            
            connectionId = GetElementAsInt (sXML, "connectionId");
            conferenceId = GetElementAsInt (sXML, "conferenceId", ref foundConferenceId);
            conferenceIdSpecified = foundConferenceId;
            // GetNameFromType and GetTypeFromName must map each type to and from the same name for
            // type to survive a round trip.
            type = MediaType.GetTypeFromName (GetElement (sXML, "type"));
        }
    }
}
