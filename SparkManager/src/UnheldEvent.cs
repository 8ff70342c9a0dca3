/*
 * An event that identifies a connection only by its id. The id is written as a connectionId
 * element and read back with GetElementAsInt. The == operator resolves null operands without
 * recursion and then calls Equals. Equals checks that the other object is this type or a subclass,
 * asks the base class to compare, and finally compares connectionId.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UnheldEvent : BaseMessage
    {
        public int				connectionId;
        
        
        public static bool operator == (UnheldEvent lhs, UnheldEvent rhs)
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
        
        
        public static bool operator != (UnheldEvent lhs, UnheldEvent rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// result stays true throughout; every mismatch returns false directly.
        /// </summary>
        public override bool Equals (Object obj)
        {
            UnheldEvent 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as UnheldEvent == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (UnheldEvent)obj;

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
            // Only the base class's hash is returned; connectionId plays no part in it here.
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
