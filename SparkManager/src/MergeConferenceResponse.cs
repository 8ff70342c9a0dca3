/*
 * Holds the response to merging an origin conference into a target conference, with an optional
 * list of failed participants. Equals and the == operator compare both ids and then the
 * failedParticipant arrays entry by entry. Serialization writes one failedParticipant element per
 * array entry. Deserialization collects the repeated elements back into an array in document
 * order, so a round trip keeps the entries and their order.
 */
using System;
using System.Xml;
using System.Collections;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    public class MergeConferenceResponse : BaseResponse
    {
        public int originConferenceId;
        public int targetConferenceId;
        public string[] failedParticipant;
        #region Compare Operators

        public static bool operator ==(MergeConferenceResponse lhs, MergeConferenceResponse rhs)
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

        public static bool operator !=(MergeConferenceResponse lhs, MergeConferenceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as MergeConferenceResponse == null) return false;
            if (base.Equals(obj) == false) return false;

            MergeConferenceResponse compareTo = (MergeConferenceResponse)obj;
            if (originConferenceId != compareTo.originConferenceId) return false;
            if (targetConferenceId != compareTo.targetConferenceId) return false;
            // The objects are unequal when exactly one side is null. An empty array is not treated
            // as null here.
            if ((failedParticipant == null && compareTo.failedParticipant != null) || (failedParticipant != null && compareTo.failedParticipant == null)) return false;
            if (failedParticipant != null && compareTo.failedParticipant != null)
            {
                if (failedParticipant.Length != compareTo.failedParticipant.Length) return false;
                for (int x=0; x< failedParticipant.Length; x++)
                {
                    // Strings are compared by value and by position. For example, {"a","b"} and
                    // {"b","a"} have the same length but fail at index 0.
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
            xmlWriter.WriteElementString("originConferenceId", System.Convert.ToString(originConferenceId));
            xmlWriter.WriteElementString("targetConferenceId", System.Convert.ToString(targetConferenceId));
            // A null array writes no failedParticipant elements.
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
            originConferenceId = GetElementAsInt(sXML, "originConferenceId");
            targetConferenceId = GetElementAsInt(sXML, "targetConferenceId");
            // i carries the search position between GetElement calls, starting from the beginning.
            // The loop stops at the first call that returns an empty string.
            i = 0;
            failedParticipantList.Clear();
            failedParticipantElement = GetElement(sXML, "failedParticipant", ref i);
            while (failedParticipantElement != "")
            {
                String SAXFailedParticipantElement = failedParticipantElement;
                failedParticipantList.Add(SAXFailedParticipantElement);
                failedParticipantElement = GetElement(sXML, "failedParticipant", ref i);
            }
            // When no elements were found, the field is not assigned and keeps its prior value,
            // which is null on a fresh instance. Two found elements give a two-entry array in
            // document order.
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
