/*
 * Message carrying a backlight on/off state together with a client number and a request number,
 * with value equality and XML read and write of those three fields on top of what BaseMessage
 * handles. The == operator screens out nulls and defers to Equals, which checks the base part
 * first and then each field. SerializeProperties and DeserializeProperties use the element names
 * clientId, requestId and enabled, so those names must stay the same on both sides.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class DisplayBacklightStatusEvent : BaseMessage
    {
        /// <summary>
        /// Starts true, so a new event reports enabled until it is set or read from XML.
        /// </summary>
        public bool enabled = true;
        public int clientId;
        public int requestId;

        public static bool operator ==(DisplayBacklightStatusEvent lhs, DisplayBacklightStatusEvent rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(DisplayBacklightStatusEvent lhs, DisplayBacklightStatusEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The cast result goes through this type's own == operator, which answers from its
            // reference checks without calling Equals, so this check does not recurse.
            if (obj as DisplayBacklightStatusEvent == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            DisplayBacklightStatusEvent otherObj = (DisplayBacklightStatusEvent)obj;

            // Check all class specific properties
            if (this.clientId != otherObj.clientId) return false;
            if (this.requestId != otherObj.requestId) return false;
            if (this.enabled != otherObj.enabled) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("clientId", Convert.ToString(clientId));
            xmlWriter.WriteElementString("requestId", Convert.ToString(requestId));
            WriteBoolElement(xmlWriter, "enabled", enabled);            
        }

        public override void DeserializeProperties(string sXML)
        {
            clientId = GetElementAsInt(sXML, "clientId");
            requestId = GetElementAsInt(sXML, "requestId");
            enabled = GetElementAsBool(sXML, "enabled");
        }
    }
}
