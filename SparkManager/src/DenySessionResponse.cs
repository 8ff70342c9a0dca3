/*
 * Holds the connection id sent back after a session is denied, and maps it to and from one
 * connectionId XML element. Equality goes through the == operator, which returns true for two
 * nulls and false for one. Otherwise it calls Equals, which needs a matching type or subclass and
 * a match from the base class before comparing connectionId.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class DenySessionResponse : BaseResponse
    {
        public int				connectionId;
        
        
        public static bool operator == (DenySessionResponse lhs, DenySessionResponse rhs)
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
        
        
        public static bool operator != (DenySessionResponse lhs, DenySessionResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// A false result from base.Equals stops the comparison before connectionId is looked at.
        /// </summary>
        public override bool Equals (Object obj)
        {
            DenySessionResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as DenySessionResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (DenySessionResponse)obj;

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
            // The integer is written with Convert.ToString and read back by GetElementAsInt under
            // the same element name.
            xmlWriter.WriteElementString ("connectionId", Convert.ToString (connectionId));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            connectionId = GetElementAsInt (sXML, "connectionId");
        }
    }
}
