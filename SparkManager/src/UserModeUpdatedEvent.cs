/*
 * Event message carrying one updated UserMode, with value equality and XML conversion. The mode is
 * written inside a userMode element, and UserMode supplies the inner content. On input, that
 * element's text goes to a new UserMode to parse.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserModeUpdatedEvent : BaseMessage
    {

        public UserMode userMode;

        public static bool operator ==(UserModeUpdatedEvent lhs, UserModeUpdatedEvent rhs)
        {
            // ReferenceEquals avoids calling this operator again while checking for null.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // With both present, Equals compares field by field.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(UserModeUpdatedEvent lhs, UserModeUpdatedEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Rejects null and other types, then requires the base fields to match.
            if (obj as UserModeUpdatedEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            UserModeUpdatedEvent msg = (UserModeUpdatedEvent)obj;
            if(userMode != msg.userMode) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null mode produces no userMode element.
            if(userMode != null) 
            {
                xmlWriter.WriteStartElement(null, "userMode", null);
                userMode.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string sElement;
            
            sElement = GetElement(sXML, "userMode");
            // An empty result leaves userMode unchanged rather than creating a blank mode.
            if(sElement != "") 
            {
                userMode = new UserMode();
                userMode.DeserializeProperties(sElement);
            }

        }


    }
}
