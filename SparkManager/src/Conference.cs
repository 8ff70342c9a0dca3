/*
 * Holds the state of one conference as public fields and converts it to and from XML through the
 * XMLObject overrides. SerializeProperties writes each field as a child element. It skips null
 * strings and any value whose paired Specified flag is false. DeserializeProperties reads each
 * element back by name from a raw XML string and sets each Specified flag from what the matching
 * GetElementAs call reports through its ref argument. Equals runs the base comparison and then
 * checks every field, Specified flags included, and the == and != operators route through it. A
 * value whose Specified flag is false is not written, so it does not survive a write and read.
 */
using System;
using System.Xml;
using System.Runtime;

namespace SparkManager
{
    /// <summary>
    /// Value types such as ulong, int, uint and bool cannot be null, so each optional one carries a
    /// companion Specified bool that tells the serializer whether to emit it. Optional strings use
    /// null for the same purpose.
    /// </summary>
    public class Conference : XMLObject
    {
        public string conferenceURI;
        public string conferenceBridgeId;
        public string conferenceName;
        public string conferenceSubject;
        public string conferenceBrandName;
        public string conferenceAccountCode;
        public ulong conferenceDateStarted;
        public bool conferenceDateStartedSpecified;
        public string conferenceBillingCode;
        public string conferenceParticipantCode;
        public int conferenceParticipantCount;
        public bool conferenceParticipantCountSpecified;
        public uint maxNumParticipantsAllowed;
        public bool maxNumParticipantsAllowedSpecified;
        /// <summary>
        /// Has no Specified companion, so it is always written and always read back, starting as
        /// false.
        /// </summary>
        public bool maxNumParticipantsReached = false;
        /// <summary>
        /// Serialized as one repeated participantIds element per entry rather than inside a wrapper
        /// element. Entry order is kept and matters to Equals.
        /// </summary>
        public string[] participantIds;
        public string conferenceModeratorCode;
        public bool conferenceMuted;
        public bool conferenceMutedSpecified;
        public bool conferenceMusicOn;
        public bool conferenceMusicOnSpecified;
        public bool conferenceLectureOn;
        public bool conferenceLectureOnSpecified;
        public bool conferenceLocked;
        public bool conferenceLockedSpecified;
        public bool conferenceContinueAfterModeratorHangup;
        public bool conferenceContinueAfterModeratorHangupSpecified;
        public bool conferenceVideoDisabled;
        public bool conferenceVideoDisabledSpecified;
        public bool conferenceEntryExitTonesOn;
        public bool conferenceEntryExitTonesOnSpecified;
        public bool isVideoConference;
        public bool isVideoConferenceSpecified;
        public int conferenceVideoStream;
        public bool conferenceVideoStreamSpecified;
        public ulong startTime;
        public bool startTimeSpecified;
        /// <summary>
        /// Written on every call as a name via ConferenceType.GetNameFromType and read back via
        /// GetTypeFromName.
        /// </summary>
        public ConferenceType.TYPE conferenceType;
        public int lineAppearanceId;
        public bool lineAppearanceIdSpecified;
        public string lineAppearanceOwner;
        public string webConferenceURI;
        public bool webConferenceActive;
        public bool webConferenceActiveSpecified;

        /// <summary>
        /// The casts to Object make the null tests compare references; writing lhs == null directly
        /// would call this operator again and recurse without end. Two nulls are equal, exactly one
        /// null is unequal, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(Conference lhs, Conference rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(Conference lhs, Conference rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            Conference e = obj as Conference;
            // This goes through the overloaded ==, which returns true for a null e. So a null obj,
            // or one that is not a Conference, yields false before base.Equals runs.
            if (e == (Conference)null)
            {
                return false;
            }
            // The base comparison must agree before any field declared here is checked.
            if (!base.Equals(obj))
            {
                return false;
            }

            // String fields use string ==, which compares contents, treats two nulls as equal and
            // treats null and "" as different.
            if (conferenceURI != e.conferenceURI)
            {
                return false;
            }
            if (conferenceBridgeId != e.conferenceBridgeId)
            {
                return false;
            }
            if (conferenceName != e.conferenceName)
            {
                return false;
            }
            if (conferenceSubject != e.conferenceSubject)
            {
                return false;
            }
            if (conferenceBrandName != e.conferenceBrandName)
            {
                return false;
            }
            if (conferenceAccountCode != e.conferenceAccountCode)
            {
                return false;
            }
            if (conferenceDateStarted != e.conferenceDateStarted)
            {
                return false;
            }
            // Flags are compared as well as values, so two conferences with the same start date
            // are unequal if only one has the flag set. Values are also compared when both flags
            // are false, so values in unspecified fields still count.
            if (conferenceDateStartedSpecified != e.conferenceDateStartedSpecified)
            {
                return false;
            }
            if (conferenceBillingCode != e.conferenceBillingCode)
            {
                return false;
            }
            if (conferenceParticipantCode != e.conferenceParticipantCode)
            {
                return false;
            }
            if (conferenceParticipantCount != e.conferenceParticipantCount)
            {
                return false;
            }
            if (conferenceParticipantCountSpecified != e.conferenceParticipantCountSpecified) 
            { 
                return false; 
            }

            if (maxNumParticipantsAllowed != e.maxNumParticipantsAllowed)
            {
                return false;
            }
            if (maxNumParticipantsAllowedSpecified != e.maxNumParticipantsAllowedSpecified)
            {
                return false;
            }
            if (maxNumParticipantsReached != e.maxNumParticipantsReached)
            {
                return false;
            }
            // A null array never matches a non-null one, even an empty one: null against a
            // zero-length array returns false here.
            if (participantIds == null && e.participantIds != null || participantIds != null && e.participantIds == null)
            {
                return false;
            }
            if (participantIds != null && e.participantIds != null)
            {
                if (participantIds.Length != e.participantIds.Length)
                {
                    return false;
                }
                // Entries are compared position by position with string equality, so {"a","b"} and
                // {"b","a"} are unequal.
                for (int x = 0; x < participantIds.Length; x++)
                {
                    if (participantIds[x] != e.participantIds[x])
                    {
                        return false;
                    }
                }
            }
            if (conferenceModeratorCode != e.conferenceModeratorCode)
            {
                return false;
            }
            if (conferenceMuted != e.conferenceMuted)
            {
                return false;
            }
            if (conferenceMutedSpecified != e.conferenceMutedSpecified) 
            { 
                return false; 
            }

            if (conferenceMusicOn != e.conferenceMusicOn)
            {
                return false;
            }
            if (conferenceMusicOnSpecified != e.conferenceMusicOnSpecified) 
            { 
                return false; 
            }

            if (conferenceLectureOn != e.conferenceLectureOn)
            {
                return false;
            }
            if (conferenceLectureOnSpecified != e.conferenceLectureOnSpecified) 
            { 
                return false; 
            }

            if (conferenceLocked != e.conferenceLocked)
            {
                return false;
            }
            if (conferenceLockedSpecified != e.conferenceLockedSpecified)
            {
                return false;
            }
            if (conferenceContinueAfterModeratorHangup != e.conferenceContinueAfterModeratorHangup)
            {
                return false;
            }
            if (conferenceContinueAfterModeratorHangupSpecified != e.conferenceContinueAfterModeratorHangupSpecified)
            {
                return false;
            }

            if (conferenceVideoDisabled != e.conferenceVideoDisabled)
            {
                return false;
            }
            if (conferenceVideoDisabledSpecified != e.conferenceVideoDisabledSpecified)
            {
                return false;
            }

            if (conferenceEntryExitTonesOn != e.conferenceEntryExitTonesOn)
            {
                return false;
            }
            if (conferenceEntryExitTonesOnSpecified != e.conferenceEntryExitTonesOnSpecified)
            {
                return false;
            }

            if (isVideoConference != e.isVideoConference)
            {
                return false;
            }
            if (isVideoConferenceSpecified != e.isVideoConferenceSpecified)
            {
                return false;
            }

            if (conferenceVideoStream != e.conferenceVideoStream)
            {
                return false;
            }
            if (conferenceVideoStreamSpecified != e.conferenceVideoStreamSpecified)
            {
                return false;
            }
            if (startTime != e.startTime)
            {
                return false;
            }
            if (startTimeSpecified != e.startTimeSpecified)
            {
                return false;
            }
            
            if (conferenceType != e.conferenceType)
            {
                return false;
            }

            if (lineAppearanceId != e.lineAppearanceId)
            {
                return false;
            }
            if (lineAppearanceIdSpecified != e.lineAppearanceIdSpecified)
            {
                return false;
            }
            if (lineAppearanceOwner != e.lineAppearanceOwner)
            {
                return false;
            }
            if (webConferenceURI != e.webConferenceURI)
            {
                return false;
            }
            if (webConferenceActive != e.webConferenceActive)
            {
                return false;
            }
            if (webConferenceActiveSpecified != e.webConferenceActiveSpecified)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the base class hash and mixes in none of the fields declared here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes child elements in a fixed order. Numbers are turned into text with
        /// Convert.ToString and booleans go through WriteBoolElement.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // conferenceURI is written even when null, so its element is always present, unlike
            // the optional strings below.
            xmlWriter.WriteElementString("conferenceURI", conferenceURI);

            if (conferenceBridgeId != null)
            {
                xmlWriter.WriteElementString("conferenceBridgeId", conferenceBridgeId);
            }

            if (conferenceName != null)
            {
                xmlWriter.WriteElementString("conferenceName", conferenceName);
            }

            if (conferenceSubject != null)
            {
                xmlWriter.WriteElementString("conferenceSubject", conferenceSubject);
            }

            if (conferenceBrandName != null)
            {
                xmlWriter.WriteElementString("conferenceBrandName", conferenceBrandName);
            }

            if (conferenceAccountCode != null)
            {
                xmlWriter.WriteElementString("conferenceAccountCode", conferenceAccountCode);
            }

            // The ulong is written only when its flag is set. A start date of 0 with the flag set
            // is still emitted, as "0".
            if (conferenceDateStartedSpecified)
            {
                xmlWriter.WriteElementString("conferenceDateStarted", Convert.ToString(conferenceDateStarted));
            }

            if (conferenceBillingCode != null)
            {
                xmlWriter.WriteElementString("conferenceBillingCode", conferenceBillingCode);
            }

            if (conferenceParticipantCode != null)
            {
                xmlWriter.WriteElementString("conferenceParticipantCode", conferenceParticipantCode);
            }

            if (conferenceParticipantCountSpecified)
            {
                xmlWriter.WriteElementString("conferenceParticipantCount", Convert.ToString(conferenceParticipantCount));
            }

            if (maxNumParticipantsAllowedSpecified)
            {
                xmlWriter.WriteElementString("maxNumParticipantsAllowed", Convert.ToString(maxNumParticipantsAllowed));
            }
            // Written on every call because this field has no Specified flag.
            WriteBoolElement(xmlWriter, "maxNumParticipantsReached", maxNumParticipantsReached);

            // Each entry becomes its own participantIds element, so three ids produce three
            // sibling elements with the same name. A null or empty array writes nothing.
            if (participantIds != null)
            {
                foreach (string item in participantIds)
                {
                    xmlWriter.WriteElementString("participantIds", item);
                }
            }

            if (conferenceModeratorCode != null)
            {
                xmlWriter.WriteElementString("conferenceModeratorCode", conferenceModeratorCode);
            }

            if (conferenceMutedSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceMuted", conferenceMuted);
            }

            if (conferenceMusicOnSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceMusicOn", conferenceMusicOn);
            }

            if (conferenceLectureOnSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceLectureOn", conferenceLectureOn);
            }

            if (conferenceLockedSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceLocked", conferenceLocked);
            }

            if (conferenceContinueAfterModeratorHangupSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceContinueAfterModeratorHangup", conferenceContinueAfterModeratorHangup);
            }

            if (conferenceVideoDisabledSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceVideoDisabled", conferenceVideoDisabled);
            }

            if (conferenceEntryExitTonesOnSpecified)
            {
                WriteBoolElement(xmlWriter, "conferenceEntryExitTonesOn", conferenceEntryExitTonesOn);
            }

            if (isVideoConferenceSpecified)
            {
                WriteBoolElement(xmlWriter, "isVideoConference", isVideoConference);
            }

            if (conferenceVideoStreamSpecified)
            {
                xmlWriter.WriteElementString("conferenceVideoStream", Convert.ToString(conferenceVideoStream));
            }

            if (startTimeSpecified)
            {
                xmlWriter.WriteElementString("startTime", Convert.ToString(startTime));
            }

            // conferenceType is emitted on every call, converted to its name string.
            xmlWriter.WriteElementString("conferenceType", ConferenceType.GetNameFromType(conferenceType));

            if (lineAppearanceIdSpecified)
            {
                xmlWriter.WriteElementString("lineAppearanceId", Convert.ToString(lineAppearanceId));
            }

            if (lineAppearanceOwner != null)
            {
                xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
            }

            if (webConferenceURI != null)
            {
                xmlWriter.WriteElementString("webConferenceURI", webConferenceURI);
            }

            if (webConferenceActiveSpecified)
            {
                WriteBoolElement(xmlWriter, "webConferenceActive", webConferenceActive);
            }
        }

        /// <summary>
        /// Reads each field back by element name from the raw XML string. Every field except
        /// participantIds is assigned from its helper's result whether or not the element is
        /// present, so earlier values are overwritten.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int position = 0;
            string sItem = "";
            System.Collections.ArrayList lArray = new System.Collections.ArrayList();
            // bSpecified is a single shared slot that each GetElementAs call with ref bSpecified
            // overwrites. Its value must be copied into the matching Specified field right after
            // that call, before the next call reuses it.
            bool bSpecified = false;

            conferenceURI = GetElement(sXML, "conferenceURI");

            conferenceBridgeId = GetElement(sXML, "conferenceBridgeId");

            conferenceName = GetElement(sXML, "conferenceName");

            conferenceSubject = GetElement(sXML, "conferenceSubject");

            conferenceBrandName = GetElement(sXML, "conferenceBrandName");

            conferenceAccountCode = GetElement(sXML, "conferenceAccountCode");

            conferenceDateStarted = GetElementAsULong(sXML, "conferenceDateStarted", ref bSpecified);
            conferenceDateStartedSpecified = bSpecified;

            conferenceBillingCode = GetElement(sXML, "conferenceBillingCode");

            conferenceParticipantCode = GetElement(sXML, "conferenceParticipantCode");

            conferenceParticipantCount = GetElementAsInt(sXML, "conferenceParticipantCount", ref bSpecified);
            conferenceParticipantCountSpecified = bSpecified;

            maxNumParticipantsAllowed = GetElementAsUInt(sXML, "maxNumParticipantsAllowed", ref bSpecified);
            maxNumParticipantsAllowedSpecified = bSpecified;

            // Uses the overload without a Specified output, matching the serializer, which writes
            // this element on every call.
            maxNumParticipantsReached = GetElementAsBool(sXML, "maxNumParticipantsReached");

            // position is reset to 0 and passed by ref, so the successive GetElement calls share
            // one cursor over the same string for the repeated participantIds elements.
            position = 0;
            lArray.Clear();
            sItem = GetElement(sXML, "participantIds", ref position);
            // The loop ends at the first empty string returned, so an entry that comes back as an
            // empty string also ends the list and no later entries are read.
            while (sItem != "")
            {
                string item = sItem;
                lArray.Add(item);
                sItem = GetElement(sXML, "participantIds", ref position);
            }
            // If no entries were read, participantIds is not assigned and keeps its previous
            // value, which may be null.
            if (lArray.Count > 0)
            {
                participantIds = new string[lArray.Count];
                for (int i = 0; i < lArray.Count; ++i)
                {
                    participantIds[i] = (string)lArray[i];
                }
            }

            conferenceModeratorCode = GetElement(sXML, "conferenceModeratorCode");

            // Each boolean's flag is copied right after its own read, which keeps the value and
            // its flag paired.
            conferenceMuted = GetElementAsBool(sXML, "conferenceMuted", ref bSpecified);
            conferenceMutedSpecified = bSpecified;

            conferenceMusicOn = GetElementAsBool(sXML, "conferenceMusicOn", ref bSpecified);
            conferenceMusicOnSpecified = bSpecified;

            conferenceLectureOn = GetElementAsBool(sXML, "conferenceLectureOn", ref bSpecified);
            conferenceLectureOnSpecified = bSpecified;

            conferenceLocked = GetElementAsBool(sXML, "conferenceLocked", ref bSpecified);
            conferenceLockedSpecified = bSpecified;

            conferenceContinueAfterModeratorHangup = GetElementAsBool(sXML, "conferenceContinueAfterModeratorHangup", ref bSpecified);
            conferenceContinueAfterModeratorHangupSpecified = bSpecified;

            conferenceVideoDisabled = GetElementAsBool(sXML, "conferenceVideoDisabled", ref bSpecified);
            conferenceVideoDisabledSpecified = bSpecified;

            conferenceEntryExitTonesOn = GetElementAsBool(sXML, "conferenceEntryExitTonesOn", ref bSpecified);
            conferenceEntryExitTonesOnSpecified = bSpecified;

            isVideoConference = GetElementAsBool(sXML, "isVideoConference", ref bSpecified);
            isVideoConferenceSpecified = bSpecified;

            conferenceVideoStream = GetElementAsInt(sXML, "conferenceVideoStream", ref bSpecified);
            conferenceVideoStreamSpecified = bSpecified;

            startTime = GetElementAsULong(sXML, "startTime", ref bSpecified);
            startTimeSpecified = bSpecified;

            // The element text goes straight to ConferenceType.GetTypeFromName, which decides what
            // an absent or unknown name maps to.
            conferenceType = ConferenceType.GetTypeFromName(GetElement(sXML, "conferenceType"));

            lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId", ref bSpecified);
            lineAppearanceIdSpecified = bSpecified;

            lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");

            webConferenceURI = GetElement(sXML, "webConferenceURI");

            webConferenceActive = GetElementAsBool(sXML, "webConferenceActive", ref bSpecified);
            webConferenceActiveSpecified = bSpecified;
        }
    }
}
