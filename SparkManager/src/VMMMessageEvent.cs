/*
 * Event carrying a single message header. Equality adds a comparison of the header through
 * VMMMessageHeader's != operator after the base check. Serialization wraps the header's own
 * properties in a header element, and deserialization extracts that element and lets a new
 * VMMMessageHeader parse it.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class VMMMessageEvent : BaseMessage
    {
        /// <summary>
        /// May be null; SerializeProperties then writes no header element.
        /// </summary>
        public VMMMessageHeader header;

        public static bool operator ==(VMMMessageEvent lhs, VMMMessageEvent rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;                                                                                       
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMMessageEvent lhs, VMMMessageEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A null obj becomes null here, and the == overload returns true from its reference
            // checks, so the method returns false without recursing.
            if (obj as VMMMessageEvent == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMMessageEvent otherObj = (VMMMessageEvent)obj;

            // Check all class specific properties
            if (this.header != otherObj.header) return false;
            
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (header != null)
            {
                xmlWriter.WriteStartElement(null, "header", null);
                header.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }                    
        }

        public override void DeserializeProperties(string sXML)
        {
            string sTemp = GetElement(sXML, "header");
            // When GetElement returns an empty string, header is left as it was rather than set to
            // null, so an event read without a header keeps any header it already had.
            if (sTemp != "")
            {
                header = new VMMMessageHeader();
                header.DeserializeProperties(sTemp);
            }          
        }
    }
}
