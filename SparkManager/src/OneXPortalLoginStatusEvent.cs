/*
 * Event message reporting a login status as a reason text, an integer status code and a display
 * name. All three are compared by value and written as three flat XML elements. Deserialization
 * reads each element by name: the strings directly, and the code through GetElementAsInt.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class OneXPortalLoginStatusEvent : BaseMessage
    {
        public string reason;
        public int statusCode;
        public string displayName;

        public static bool operator ==(OneXPortalLoginStatusEvent lhs, OneXPortalLoginStatusEvent rhs)
        {
            // ReferenceEquals checks nulls without re-entering this overloaded operator.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(OneXPortalLoginStatusEvent lhs, OneXPortalLoginStatusEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Rejects null and other types, then requires the base fields to match before the
            // three own fields.
            if (obj as OneXPortalLoginStatusEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            OneXPortalLoginStatusEvent msg = (OneXPortalLoginStatusEvent)obj;
            // The string != operator compares contents, so separately built events with the same
            // texts are equal.
            if(reason != msg.reason) return false;
            if(statusCode != msg.statusCode) return false;
            if(displayName != msg.displayName) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("reason", reason);
            // For example statusCode 5 is written as <statusCode>5</statusCode>.
            xmlWriter.WriteElementString("statusCode", System.Convert.ToString(statusCode));
            xmlWriter.WriteElementString("displayName", displayName);

        }

        public override void DeserializeProperties(string sXML)
        {
            // All three fields are overwritten on every call, unlike the nested-object messages,
            // which skip an empty element.
            reason = GetElement(sXML, "reason");
            statusCode = GetElementAsInt(sXML, "statusCode");
            displayName = GetElement(sXML, "displayName");

        }


    }


}
