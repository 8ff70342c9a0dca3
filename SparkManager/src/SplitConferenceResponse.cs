/*
 * Holds the response to a split request: a conferenceId, a splitConferenceId and an optional list
 * of failed participants. Equality requires base equality, both ids, and failedParticipant arrays
 * that match entry by entry. SerializeProperties writes both ids followed by one failedParticipant
 * element per entry. DeserializeProperties reverses this, collecting the repeated elements into an
 * array in the order they appear.
 */
using System;
using System.Xml;
using System.Collections;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    public class SplitConferenceResponse : BaseResponse
    {
        public int conferenceId;
        public int splitConferenceId;
        public string[] failedParticipant;
        #region Compare Operators

        public static bool operator ==(SplitConferenceResponse lhs, SplitConferenceResponse rhs)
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

        public static bool operator !=(SplitConferenceResponse lhs, SplitConferenceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as SplitConferenceResponse == null) return false;
            if (base.Equals(obj) == false) return false;

            SplitConferenceResponse compareTo = (SplitConferenceResponse)obj;
            if (conferenceId != compareTo.conferenceId) return false;
            if (splitConferenceId != compareTo.splitConferenceId) return false;
            // The responses are unequal when exactly one side is null. Two null arrays skip the
            // entry comparison and count as equal.
            if ((failedParticipant == null && compareTo.failedParticipant != null) || (failedParticipant != null && compareTo.failedParticipant == null)) return false;
            if (failedParticipant != null && compareTo.failedParticipant != null)
            {
                if (failedParticipant.Length != compareTo.failedParticipant.Length) return false;
                for (int x=0; x< failedParticipant.Length; x++)
                {
                    // Strings are compared by value and by position, so {"x","y"} against
                    // {"y","x"} fails at index 0.
                    if (failedParticipant[x] != compareTo.failedParticipant[x]) return false;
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
            // Both ids are written unconditionally, so unset ids go out as 0.
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("splitConferenceId", System.Convert.ToString(splitConferenceId));
            // A null or empty array writes no failedParticipant elements, so either one reads back
            // as an unassigned field.
            if (failedParticipant != null)
            {
                foreach (string element in failedParticipant) 
                {
                    xmlWriter.WriteElementString("failedParticipant", element);
                }
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            string failedParticipantElement = "";
            ArrayList failedParticipantList = new ArrayList();
            int i;
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            splitConferenceId = GetElementAsInt(sXML, "splitConferenceId");
            // i keeps the search position from one GetElement call to the next. Reading stops at
            // the first empty-string result.
            i = 0;
            failedParticipantList.Clear();
            failedParticipantElement = GetElement(sXML, "failedParticipant", ref i);
            while (failedParticipantElement != "")
            {
                String SAXFailedParticipantElement = failedParticipantElement;
                failedParticipantList.Add(SAXFailedParticipantElement);
                failedParticipantElement = GetElement(sXML, "failedParticipant", ref i);
            }
            // If nothing was found, failedParticipant is left as it was, which is null on a fresh
            // instance. Otherwise the collected strings are copied in order into an array of
            // exactly that count.
            if (failedParticipantList.Count > 0)
            {
                failedParticipant = new String[failedParticipantList.Count];
                for (int j = 0; j < failedParticipantList.Count; j++)
                {
                    failedParticipant[j] = (string)failedParticipantList[j];
                }
            }

        }
        #endregion    
    }
}
