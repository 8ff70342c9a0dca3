/*
 * Reports that a conference ended, with its id, a missed flag and an optional nested Conference.
 * Equality checks the base part and then each field. The XML form has a conferenceId element, a
 * missed element written through WriteBoolElement, and a conference element only when one is set.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class ConferenceEndedEvent : public BaseMessage 
    /// </summary>

    public class ConferenceEndedEvent : BaseMessage
    {
        public Int32 conferenceId;
        /// <summary>
        /// Defaults to false; DeserializeProperties overwrites it with whatever GetElementAsBool
        /// returns.
        /// </summary>
        public Boolean missed = false;
        public Conference conference;
        /// <summary>
        /// Null operands are compared by reference through object casts, so the operator cannot
        /// recurse.
        /// </summary>
        public static bool operator ==(ConferenceEndedEvent lhs, ConferenceEndedEvent rhs)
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

        public static bool operator !=(ConferenceEndedEvent lhs, ConferenceEndedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as ConferenceEndedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ConferenceEndedEvent rhs = (ConferenceEndedEvent)obj;
            if (conferenceId != rhs.conferenceId)
                return false;

            if (missed != rhs.missed)
                return false;

            // Uses Conference's != operator, reached only after the id and the flag have matched.
            if (conference != rhs.conference)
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
            WriteBoolElement(xmlWriter, "missed", missed);
            // Without a conference nothing is written for it; on reading, an empty result from
            // GetElement leaves the field as it was.
            if (conference != null)
            {
                xmlWriter.WriteStartElement(null, "conference", null);
                conference.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            String sElement = "";
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            missed = GetElementAsBool(sXML, "missed");
            sElement = GetElement(sXML, "conference");
            if (sElement != "")
            {
                // A fresh Conference is built on each read and filled from the content of the
                // conference element.
                conference = new Conference();
                conference.DeserializeProperties(sElement);
            }
        }
    }
}
