/*
 * Carries a request to split the listed participants out of one conference, along with a
 * newConferenceActive setting. Equals requires base equality and then matches the id, the setting
 * and the participant array in order. SerializeProperties writes the id, the setting and one
 * participant element per entry. DeserializeProperties reads them back, gathering the repeated
 * participant elements into an array in document order.
 */
using System;
using System.Xml;
using System.Collections;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    public class SplitConferenceRequest : BaseRequest
    {
        public int conferenceId;
        /// <summary>
        /// Defaults to true. It has no Specified flag, so it is always written and always read
        /// back.
        /// </summary>
        public bool newConferenceActive = true;
        public string[] participant;
        #region Compare Operators

        public static bool operator ==(SplitConferenceRequest lhs, SplitConferenceRequest rhs)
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

        public static bool operator !=(SplitConferenceRequest lhs, SplitConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as SplitConferenceRequest == null) return false;
            if (base.Equals(obj) == false) return false;

            SplitConferenceRequest compareTo = (SplitConferenceRequest)obj;
            if (conferenceId != compareTo.conferenceId) return false;
            if (newConferenceActive != compareTo.newConferenceActive) return false;
            // The requests are unequal when exactly one array is null. When both are null, the
            // participant check passes.
            if ((participant == null && compareTo.participant != null) || (participant != null && compareTo.participant == null)) return false;
            if (participant != null && compareTo.participant != null)
            {
                if (participant.Length != compareTo.participant.Length) return false;
                for (int x=0; x< participant.Length; x++)
                {
                    // Positions must match, so the same names in a different order are unequal.
                    if (participant[x] != compareTo.participant[x]) return false;
                }
            }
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
            WriteBoolElement(xmlWriter, "newConferenceActive", newConferenceActive);
            if (participant != null)
            {
                foreach (string element in participant) 
                {
                    xmlWriter.WriteElementString("participant", element);
                }
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            string participantElement = "";
            ArrayList participantList = new ArrayList();
            int i;
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            // It is read without a presence flag, so whatever GetElementAsBool returns for a
            // missing element replaces the true default.
            newConferenceActive = GetElementAsBool(sXML, "newConferenceActive");
            i = 0;
            participantList.Clear();
            // i holds the search position between calls, so each call yields the next participant
            // element. The loop ends on the first empty-string result.
            participantElement = GetElement(sXML, "participant", ref i);
            while (participantElement != "")
            {
                String SAXParticipantElement = participantElement;
                participantList.Add(SAXParticipantElement);
                participantElement = GetElement(sXML, "participant", ref i);
            }
            // When none are found, participant keeps its prior value, which is null on a new
            // instance. Found elements are copied in order; for example, three elements fill
            // participant[0] to participant[2].
            if (participantList.Count > 0)
            {
                participant = new String[participantList.Count];
                for (int j = 0; j < participantList.Count; j++)
                {
                    participant[j] = (string)participantList[j];
                }
            }

        }
        #endregion    
    }
}
