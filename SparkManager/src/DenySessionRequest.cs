/*
 * Describes a request to refuse a session, made up of the connection id, a numeric denial code and
 * an optional text reason. The fields are written as child elements, and reason is left out when
 * it is null. On reading, the integers come through the base helpers and reason comes from a
 * separate XmlReader pass. That pass returns null when no reason element exists, so a request
 * built with a null reason still has a null reason after a round trip. Equality compares the base
 * fields and then all three fields here, with reason compared as string content.
 */
using System;
using System.Xml;
using System.IO;

namespace SparkManager
{
    public class DenySessionRequest : BaseRequest
    {
        public int				connectionId;
        public int				denialCode;
        public string			reason;
        
        
        public static bool operator == (DenySessionRequest lhs, DenySessionRequest rhs)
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
        
        
        public static bool operator != (DenySessionRequest lhs, DenySessionRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            DenySessionRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as DenySessionRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (DenySessionRequest)obj;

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

            if 
            (
                ! (
                    lhs.reason == rhs.reason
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
            // Elements are written in field order, connectionId, denialCode, then reason when set.
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
            xmlWriter.WriteElementString ("denialCode", Convert.ToString (denialCode));
            if (reason != null)
            {
                xmlWriter.WriteElementString ("reason", reason);
            }
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
            denialCode = GetElementAsInt (sXML, "denialCode");
            reason = GetReasonElement (sXML);
        }


        /// <summary>
        /// ConformanceLevel.Auto lets the input be a fragment with several top-level elements
        /// rather than one rooted document.
        /// </summary>
        private static string GetReasonElement (string sXML)
        {
            XmlReaderSettings settings = new XmlReaderSettings ();
            settings.ConformanceLevel = ConformanceLevel.Auto;
            using (XmlReader reader = XmlReader.Create (new StringReader (sXML), settings))
            {
                // ReadToFollowing stops at the first element named reason anywhere in document
                // order, nested or not; ReadElementContentAsString then returns its text and
                // throws if that element holds child elements.
                if (reader.ReadToFollowing ("reason"))
                {
                    return reader.ReadElementContentAsString ();
                }
            }
            // Reached only when the scan finds no reason element, which leaves the field null.
            return null;
        }
    }
}
