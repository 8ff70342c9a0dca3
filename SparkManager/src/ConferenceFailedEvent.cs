using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    /// <summary>
    /// Carries an id and an optional nested Conference. A null conference writes no element, and
    /// reading without one leaves the field as it was.
    /// </summary>
    public class ConferenceFailedEvent : BaseMessage
    {
        public int conferenceId;
        public Conference conference;
        #region Compare Operators

        public static bool operator ==(ConferenceFailedEvent lhs, ConferenceFailedEvent rhs)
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

        public static bool operator !=(ConferenceFailedEvent lhs, ConferenceFailedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as ConferenceFailedEvent == null) return false;
            if (base.Equals(obj) == false) return false;

            ConferenceFailedEvent compareTo = (ConferenceFailedEvent)obj;
            if (conferenceId != compareTo.conferenceId) return false;
            // Checked after the id with != on Conference values, so the nested object's own
            // comparison decides the final result.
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
                // The nested properties are wrapped in one conference element, so
                // DeserializeProperties can lift them out whole with GetElement.
                xmlWriter.WriteStartElement(null, "conference", null);
                conference.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            string conferenceElement = GetElement(sXML, "conference");
            // The field is assigned only when text was found. An empty result keeps whatever
            // conference the instance already held.
            if (conferenceElement != "")
            {
                conference = new Conference();
                conference.DeserializeProperties(conferenceElement);
            }
        }
        #endregion    
    }
}
