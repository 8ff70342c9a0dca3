/*
 * Asks for media of a given type to be muted on a connection, optionally within a conference.
 * conferenceId goes into the XML only when conferenceIdSpecified is true. On reading, that flag is
 * set from the ref result of the conferenceId lookup, so the pair round-trips together. The media
 * type travels as a name from MediaType.GetNameFromType and comes back through GetTypeFromName.
 * Equality runs through == and Equals, comparing the type, the base fields and then all four
 * fields here.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class MuteSessionRequest : BaseRequest
    {
        public int				connectionId;
        public int				conferenceId;
        /// <summary>
        /// Marks conferenceId as present; when false, the conferenceId element is left out of the
        /// XML whatever conferenceId holds.
        /// </summary>
        public bool				conferenceIdSpecified;
        public MediaType.TYPE	type;
        
        
        public static bool operator == (MuteSessionRequest lhs, MuteSessionRequest rhs)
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
        
        
        public static bool operator != (MuteSessionRequest lhs, MuteSessionRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            MuteSessionRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as MuteSessionRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (MuteSessionRequest)obj;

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

            // For example, conferenceId 7 with the flag false writes only the connectionId and
            // type elements.
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString ("conferenceId", Convert.ToString (conferenceId));
            }

            xmlWriter.WriteElementString ("type", MediaType.GetNameFromType (type));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            // Starts false because C# requires a ref argument to hold a value before the call;
            // whatever the ref overload leaves in it becomes conferenceIdSpecified.
            bool    foundConferenceId = false;
            
            connectionId = GetElementAsInt (sXML, "connectionId");
            conferenceId = GetElementAsInt (sXML, "conferenceId", ref foundConferenceId);
            conferenceIdSpecified = foundConferenceId;
            type = MediaType.GetTypeFromName (GetElement (sXML, "type"));
        }
    }
}
