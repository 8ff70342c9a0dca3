/*
 * Reports an incoming conference: its id and connection id, the remote party's address and name,
 * an optional server URI, the conference type, participation mode and media type, and optional
 * notes. Equality checks the base part and then each field in declaration order. Serialization
 * writes every field as a child element, except that a null server URI or null notes are left out.
 * The enum fields go through their type classes' name lookups in both directions.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class IncomingConferenceEvent : public BaseMessage 
    /// </summary>

    public class IncomingConferenceEvent : BaseMessage
    {
        public Int32 conferenceId;
        public Int32 connectionId;
        public String remoteAddress;
        public String remoteName;
        public String conferenceServerURI;
        public ConferenceType.TYPE conferenceType;
        public ConferenceParticipantType.TYPE conferenceParticipationMode;
        public MediaType.TYPE mediaType;
        public String notes;
        /// <summary>
        /// Null operands are compared as object references so the operator does not recurse;
        /// otherwise the result comes from Equals.
        /// </summary>
        public static bool operator ==(IncomingConferenceEvent lhs, IncomingConferenceEvent rhs)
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

        public static bool operator !=(IncomingConferenceEvent lhs, IncomingConferenceEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as IncomingConferenceEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            IncomingConferenceEvent rhs = (IncomingConferenceEvent)obj;
            if (conferenceId != rhs.conferenceId)
                return false;

            if (connectionId != rhs.connectionId)
                return false;

            // String fields use string's != operator, which compares contents, so two separately
            // read addresses with the same text match.
            if (remoteAddress != rhs.remoteAddress)
                return false;

            if (remoteName != rhs.remoteName)
                return false;

            if (conferenceServerURI != rhs.conferenceServerURI)
                return false;

            if (conferenceType != rhs.conferenceType)
                return false;

            if (conferenceParticipationMode != rhs.conferenceParticipationMode)
                return false;

            if (mediaType != rhs.mediaType)
                return false;

            if (notes != rhs.notes)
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
            xmlWriter.WriteElementString("connectionId", System.Convert.ToString(connectionId));
            // remoteAddress and remoteName are written without a null check, unlike
            // conferenceServerURI and notes below.
            xmlWriter.WriteElementString("remoteAddress", remoteAddress);
            xmlWriter.WriteElementString("remoteName", remoteName);
            if (conferenceServerURI != null)
            {
                xmlWriter.WriteElementString("conferenceServerURI", conferenceServerURI);
            }
            // Enum values are written by name using GetNameFromType on ConferenceType,
            // ConferenceParticipantType and MediaType, and are read back by the matching
            // GetTypeFromName.
            xmlWriter.WriteElementString("conferenceType", ConferenceType.GetNameFromType(conferenceType));
            xmlWriter.WriteElementString("conferenceParticipationMode", ConferenceParticipantType.GetNameFromType(conferenceParticipationMode));
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            // Notes are optional: a null value writes no element.
            if (notes != null)
            {
                xmlWriter.WriteElementString("notes", notes);
            }
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            // Every field is assigned on each read, so values set before the call are replaced
            // even when their element is absent.
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            connectionId = GetElementAsInt(sXML, "connectionId");
            remoteAddress = GetElement(sXML, "remoteAddress");
            remoteName = GetElement(sXML, "remoteName");
            // The optional fields are read with the same GetElement call as the others, so their
            // value when absent is whatever GetElement returns for a missing element.
            conferenceServerURI = GetElement(sXML, "conferenceServerURI");
            conferenceType = ConferenceType.GetTypeFromName(GetElement(sXML, "conferenceType"));
            conferenceParticipationMode = ConferenceParticipantType.GetTypeFromName(GetElement(sXML, "conferenceParticipationMode"));
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            notes = GetElement(sXML, "notes");
        }
    }
}
