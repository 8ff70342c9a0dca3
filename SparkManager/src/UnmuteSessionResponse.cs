/*
 * Answers an unmute request with the connection id and, when present, the conference id.
 * conferenceId reaches the XML only when conferenceIdSpecified is true. On reading, the flag is
 * taken from the ref result of the conferenceId lookup, so the element's presence and the flag
 * move together. Equality handles nulls in ==, then Equals checks the runtime type, the base class
 * and the three fields in declaration order.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UnmuteSessionResponse : BaseResponse
    {
        public int				connectionId;
        public int				conferenceId;
        /// <summary>
        /// Unless this is set, conferenceId is never serialized, even when it holds a non-zero
        /// value.
        /// </summary>
        public bool				conferenceIdSpecified;
        
        
        public static bool operator == (UnmuteSessionResponse lhs, UnmuteSessionResponse rhs)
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
        
        
        public static bool operator != (UnmuteSessionResponse lhs, UnmuteSessionResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// conferenceIdSpecified is compared as well as conferenceId, so two responses with the
        /// same id but different flags are not equal.
        /// </summary>
        public override bool Equals (Object obj)
        {
            UnmuteSessionResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as UnmuteSessionResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (UnmuteSessionResponse)obj;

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
            
            // With the flag false, the output holds only connectionId; for example, connectionId
            // 12 writes a single element.
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString ("conferenceId", Convert.ToString (conferenceId));
            }
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            // Must be assigned before being passed by ref; afterwards it carries the lookup's
            // outcome into conferenceIdSpecified.
            bool    foundConferenceId = false;
            
            connectionId = GetElementAsInt (sXML, "connectionId");
            conferenceId = GetElementAsInt (sXML, "conferenceId", ref foundConferenceId);
            conferenceIdSpecified = foundConferenceId;
        }
    }
}
