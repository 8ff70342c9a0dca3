/*
 * Answers a mute request with the connection id and, when there is one, the conference id.
 * SerializeProperties always writes connectionId and adds conferenceId only if
 * conferenceIdSpecified is set. DeserializeProperties fills conferenceIdSpecified from the ref
 * flag of the conferenceId lookup, so the element's presence and the flag stay linked across a
 * round trip. The == operator handles nulls and then calls Equals, which checks the runtime type,
 * the base class and each of the three fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class MuteSessionResponse : BaseResponse
    {
        public int				connectionId;
        public int				conferenceId;
        /// <summary>
        /// Controls whether conferenceId is serialized; code that sets conferenceId must also set
        /// this to true, or the value is left out of the XML.
        /// </summary>
        public bool				conferenceIdSpecified;
        
        
        public static bool operator == (MuteSessionResponse lhs, MuteSessionResponse rhs)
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
        
        
        public static bool operator != (MuteSessionResponse lhs, MuteSessionResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            MuteSessionResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as MuteSessionResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (MuteSessionResponse)obj;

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

            
            return result;
        }
        
        
        public override int GetHashCode ()
        {
            return (base.GetHashCode ());
        }
        
        
        public override void SerializeProperties (XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));

            // With the flag false, only the connectionId element is written.
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString ("conferenceId", Convert.ToString (conferenceId));
            }
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            // Must hold a value before being passed by ref; the lookup's outcome is copied into
            // conferenceIdSpecified straight after.
            bool    foundConferenceId = false;
            
            connectionId = GetElementAsInt (sXML, "connectionId");
            conferenceId = GetElementAsInt (sXML, "conferenceId", ref foundConferenceId);
            conferenceIdSpecified = foundConferenceId;
        }
    }
}
