/*
 * Reports an audio quality value for a connection and conference. Each id travels with a
 * "Specified" flag that controls whether it appears in the XML. Serialization writes an id only
 * when its flag is set and always writes the quality by name. Deserialization sets each flag from
 * whether the id element was found, and equality compares ids, flags and quality alongside the
 * base message.
 */
using System;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This message is sent every time the audio rating is updated.
    /// </summary>
    public class MediaAudioQualityEvent : BaseMessage
    {
        /// <summary>
        ///   This element captures the connectionId of the audio channel.
        /// </summary>
        public int connectionId;
        /// <summary>
        ///   Specifies whether the related Xml element should be serialized.
        /// </summary>
        public bool connectionIdSpecified;
        /// <summary>
        ///   Identifies the conference to which this session is joined to.
        /// </summary>
        public int conferenceId;
        /// <summary>
        ///   Specifies whether the related Xml element should be serialized.
        /// </summary>
        public bool conferenceIdSpecified;
        /// <summary>
        /// Quality level, carried in XML as a name converted through AudioQuality. Unlike the ids,
        /// it has no Specified flag and is always written.
        /// </summary>
        public AudioQuality.TYPE audioQuality = new AudioQuality.TYPE();
        #region Equality and Cloning

        public static bool operator ==(MediaAudioQualityEvent lhs, MediaAudioQualityEvent rhs)
        {
            if (lhs is null && rhs is null)
            {
                return true;
            }
            else if (lhs is null || rhs is null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MediaAudioQualityEvent lhs, MediaAudioQualityEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MediaAudioQualityEvent e)) return false;
            if (!base.Equals(obj)) return false;

            // Ids are compared even when their Specified flag is false, so two events with the
            // same flags but different unsent ids are unequal.
            if (connectionId != e.connectionId) return false;
            if (connectionIdSpecified != e.connectionIdSpecified) return false;
            if (conferenceId != e.conferenceId) return false;
            if (conferenceIdSpecified != e.conferenceIdSpecified) return false;
            if (audioQuality != e.audioQuality) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #region XML Serialization

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Example: with connectionIdSpecified false and conferenceIdSpecified true, only
            // conferenceId and audioQuality are written. Reading that back sets
            // connectionIdSpecified false and conferenceIdSpecified true.
            if (connectionIdSpecified)
            {
                xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            }
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
            xmlWriter.WriteElementString("audioQuality", AudioQuality.GetNameFromType(audioQuality));

        }

        public override void DeserializeProperties(string sXML)
        {
            bool elementExists = false;

            connectionId = GetElementAsInt(sXML, "connectionId", ref elementExists);
            // The flag is copied straight after each call, before elementExists is passed to the
            // next one.
            connectionIdSpecified = elementExists;
            conferenceId = GetElementAsInt(sXML, "conferenceId", ref elementExists);
            conferenceIdSpecified = elementExists;
            audioQuality = AudioQuality.GetTypeFromName(GetElement(sXML, "audioQuality"));
        }

        #endregion
    }
}
