using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// An id plus an optional nested Conference. A null conference is simply omitted from the XML.
    /// </summary>
    public class ConferenceUpdatedEvent : BaseMessage
    {
        public int conferenceId;
        public Conference conference;
        #region Compare Operators

        public static bool operator ==(ConferenceUpdatedEvent lhs, ConferenceUpdatedEvent rhs)
        {
            // if both objects are null, return true
            if ((lhs as Object) == null && (rhs as Object) == null)
            {
                return true;
            }
            // by using object as Type, if the object is null, it will automatically set it to null
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(ConferenceUpdatedEvent lhs, ConferenceUpdatedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceUpdatedEvent == null) return false;
            if (base.Equals(obj) == false) return false;

            ConferenceUpdatedEvent compareTo = (ConferenceUpdatedEvent)obj;
            if (conferenceId != compareTo.conferenceId) return false;
            // The id is compared first, then the nested conference with !=, so the Conference
            // comparison has the last say.
            if (conference != compareTo.conference) return false;
            return true; 
        }

        // override GetHashCode so that when you override == and !=, you don't get compiler warnings
        // warning CS0661: 'Conference' defines operator == or operator != but does not override Object.GetHashCode()

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

    
        #region XML Methods

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            if (conference != null)
            {
                // Wrapping the Conference output in a single conference element lets
                // DeserializeProperties extract it in one GetElement call.
                xmlWriter.WriteStartElement(null, "conference", null);
                conference.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            string conferenceElement = GetElement(sXML, "conference");
            // A new Conference is built only when the lookup returns text. Otherwise the field
            // keeps its current value instead of being reset.
            if (conferenceElement != "")
            {
                conference = new Conference();
                conference.DeserializeProperties(conferenceElement);
            }
        }
        #endregion    
    }
}
