/*
 * Announces a newly created conference with its id, an optional nested Conference and the
 * participation mode. Equals compares the base part, then the id, the conference and the mode.
 * SerializeProperties writes them as child elements, with the conference nested in its own
 * element, and DeserializeProperties reads the same fields back by name.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class ConferenceCreatedEvent : public BaseMessage 
    /// </summary>

    public class ConferenceCreatedEvent : BaseMessage
    {
        public Int32 conferenceId;
        public Conference conference;
        public ConferenceParticipantType.TYPE conferenceParticipationMode;
        /// <summary>
        /// Casting to object keeps the null checks from calling this operator again.
        /// </summary>
        public static bool operator ==(ConferenceCreatedEvent lhs, ConferenceCreatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(ConferenceCreatedEvent lhs, ConferenceCreatedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as ConferenceCreatedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ConferenceCreatedEvent rhs = (ConferenceCreatedEvent)obj;
            if (conferenceId != rhs.conferenceId)
                return false;

            // Compared with Conference's != operator, so the result for two distinct Conference
            // objects depends on how Conference defines that operator.
            if (conference != rhs.conference)
                return false;

            if (conferenceParticipationMode != rhs.conferenceParticipationMode)
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Serialize the current object to XML
        /// </summary>
        /// <param name="xmlWriter"></param>

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            // A null conference writes no conference element at all, while the id and the mode are
            // always written.
            if (conference != null)
            {
                xmlWriter.WriteStartElement(null, "conference", null);
                conference.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            // The mode enum is written by name through ConferenceParticipantType.GetNameFromType
            // and read back with GetTypeFromName.
            xmlWriter.WriteElementString("conferenceParticipationMode", ConferenceParticipantType.GetNameFromType(conferenceParticipationMode));
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            String sElement = "";
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            sElement = GetElement(sXML, "conference");
            // An empty string means no conference element was found; the field then keeps its
            // earlier value, which is null on a new event.
            if (sElement != "")
            {
                conference = new Conference();
                conference.DeserializeProperties(sElement);
            }
            conferenceParticipationMode = ConferenceParticipantType.GetTypeFromName(GetElement(sXML, "conferenceParticipationMode"));
        }
    }
}
