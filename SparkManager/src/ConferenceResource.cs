/*
 * Holds a set of string ids, two conference URIs, two passwords, a state and a dialog number, and
 * converts them to and from XML through the XMLObject overrides. SerializeProperties writes every
 * field except audioID and videoID on each call, and DeserializeProperties reads each one back by
 * element name. Equals compares every field after base.Equals agrees, and the == and != operators
 * delegate to it.
 */
using System;
using System.Runtime;
using System.Xml;

namespace SparkManager
{
    public class ConferenceResource : XMLObject
    {
        public string resourceID;
        public string moderatorConferenceURI;
        public string participantConferenceURI;
        public string moderatorPassword;
        public string participantPassword;
        public string audioID;
        public string videoID;
        /// <summary>
        /// Starts at -1 until it is set or read back. Because the serializer always writes it, a
        /// new instance writes "-1".
        /// </summary>
        public int dialogIdentifier = -1;
        public ConferenceResourceState.TYPE state;

        /// <summary>
        /// The null tests cast to Object so they do not recurse into this operator. Equals runs
        /// only when both sides are non-null.
        /// </summary>
        public static bool operator ==(ConferenceResource lhs, ConferenceResource rhs)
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

        public static bool operator !=(ConferenceResource lhs, ConferenceResource rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            ConferenceResource e = obj as ConferenceResource;
            if (e == (ConferenceResource)null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }

            if (resourceID != e.resourceID)
            {
                return false;
            }
            if (moderatorConferenceURI != e.moderatorConferenceURI)
            {
                return false;
            }
            if (participantConferenceURI != e.participantConferenceURI)
            {
                return false;
            }

            if (moderatorPassword != e.moderatorPassword)
            {
                return false;
            }
            if (participantPassword != e.participantPassword)
            {
                return false;
            }

            if (audioID != e.audioID)
            {
                return false;
            }
            if (videoID != e.videoID)
            {
                return false;
            }

            // state is compared as an enum value and dialogIdentifier as an int; all nine fields
            // must match.
            if (state != e.state)
            {
                return false;
            }
            if (dialogIdentifier != e.dialogIdentifier)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // resourceID, both URIs and both passwords are written even when null, while audioID
            // and videoID are skipped when null.
            xmlWriter.WriteElementString("resourceID", resourceID);
            xmlWriter.WriteElementString("moderatorConferenceURI", moderatorConferenceURI);
            xmlWriter.WriteElementString("participantConferenceURI", participantConferenceURI);
            xmlWriter.WriteElementString("moderatorPassword", moderatorPassword);
            xmlWriter.WriteElementString("participantPassword", participantPassword);
            if (audioID != null)
            {
                xmlWriter.WriteElementString("audioID", audioID);
            }
            if (videoID != null)
            {
                xmlWriter.WriteElementString("videoID", videoID);
            }
            // state is written as its name via ConferenceResourceState.GetNameFromType, and
            // dialogIdentifier as a decimal string.
            xmlWriter.WriteElementString("state", ConferenceResourceState.GetNameFromType(state));
            xmlWriter.WriteElementString("dialogIdentifier", Convert.ToString(dialogIdentifier));
        }

        public override void DeserializeProperties(string sXML)
        {
            resourceID = GetElement(sXML, "resourceID");

            moderatorConferenceURI = GetElement(sXML, "moderatorConferenceURI");

            participantConferenceURI = GetElement(sXML, "participantConferenceURI");

            moderatorPassword = GetElement(sXML, "moderatorPassword");

            participantPassword = GetElement(sXML, "participantPassword");

            audioID = GetElement(sXML, "audioID");

            videoID = GetElement(sXML, "videoID");

            state = ConferenceResourceState.GetTypeFromName(GetElement(sXML, "state"));

            // Read with the overload that has no Specified output, since this field is always
            // written.
            dialogIdentifier = GetElementAsInt(sXML, "dialogIdentifier");
        }
    }
}
