/*
 * Pushes audio and video metrics for a connection and conference, combining optional ids with
 * Specified flags, one optional audio block and a list of video blocks. SerializeProperties writes
 * ids only when flagged, wraps the audio block and each non-null video block in named elements,
 * and always writes the video flag. DeserializeProperties reverses this, deriving the id flags
 * from element presence and collecting repeated video elements into an array. Equality walks every
 * field, comparing the video array item by item.
 */
using System;
using System.Collections;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This message is sent every time the audio-video metrics are updated.
    /// </summary>
    public class MediaMetricEvent : BaseMessage
    {
        /// <summary>
        ///   Identifies the endpoint connection.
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
        /// Optional audio block; when null, no audioMediaMetrics element is written.
        /// </summary>
        public AudioMediaMetrics audioMediaMetrics;
        /// <summary>
        ///   This element consists of a sequence of video media session metrics.
        /// </summary>
        public VideoMediaMetrics[] videoMediaMetrics;
        /// <summary>
        ///   Specifies whether the related Xml element should be serialized.
        /// </summary>
        public bool videoMediaMetricsSpecified;
        #region Equality and Cloning

        public static bool operator ==(MediaMetricEvent lhs, MediaMetricEvent rhs)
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

        public static bool operator !=(MediaMetricEvent lhs, MediaMetricEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MediaMetricEvent e)) return false;
            if (!base.Equals(obj)) return false;

            // Ids count toward equality even when their flags are false and they were never sent.
            if (connectionId != e.connectionId) return false;
            if (connectionIdSpecified != e.connectionIdSpecified) return false;
            if (conferenceId != e.conferenceId) return false;
            if (conferenceIdSpecified != e.conferenceIdSpecified) return false;
            if (!Equals(audioMediaMetrics, e.audioMediaMetrics)) return false;
            // A null array and an empty array are not equal here, though neither writes any video
            // element.
            if ((videoMediaMetrics is null && e.videoMediaMetrics is object) || (videoMediaMetrics is object && e.videoMediaMetrics is null))
            {
                return false;
            }

            if (videoMediaMetrics is object && e.videoMediaMetrics is object)
            {
                if (videoMediaMetrics.Length != e.videoMediaMetrics.Length) return false;
                for (int i = 0; i < videoMediaMetrics.Length; i++)
                {
                    // object.Equals lets matching null slots compare equal and defers non-null
                    // items to VideoMediaMetrics equality.
                    if (!Equals(videoMediaMetrics[i], e.videoMediaMetrics[i])) return false;
                }
            }

            if (videoMediaMetricsSpecified != e.videoMediaMetricsSpecified) return false;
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
            if (connectionIdSpecified)
            {
                xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            }
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
            if (audioMediaMetrics != null)
            {
                xmlWriter.WriteStartElement(null, "audioMediaMetrics", null);
                audioMediaMetrics.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (videoMediaMetrics is object)
            {
                foreach (VideoMediaMetrics item in videoMediaMetrics)
                {
                    // Null entries are skipped, so [a, null, b] serializes as two elements and
                    // comes back as a length-2 array.
                    if (item is null) continue;
                    xmlWriter.WriteStartElement(null, "videoMediaMetrics", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            // Written unconditionally, whether or not any video elements were emitted.
            WriteBoolElement(xmlWriter, "videoMediaMetricsSpecified", videoMediaMetricsSpecified);

        }

        public override void DeserializeProperties(string sXML)
        {
            int iPos;
            string sOneElementString;
            ArrayList arrayList = new ArrayList();
            bool elementExists = false;

            connectionId = GetElementAsInt(sXML, "connectionId", ref elementExists);
            // Each flag is read back from elementExists immediately, before the next call reuses
            // the same variable.
            connectionIdSpecified = elementExists;
            conferenceId = GetElementAsInt(sXML, "conferenceId", ref elementExists);
            conferenceIdSpecified = elementExists;
            string sAudioMediaMetrics = GetElement(sXML, "audioMediaMetrics");
            if (sAudioMediaMetrics != "")
            {
                audioMediaMetrics = new AudioMediaMetrics();
                audioMediaMetrics.DeserializeProperties(sAudioMediaMetrics);
            }
            // iPos starts at 0 and is advanced by GetElement, so each loop pass returns the next
            // "videoMediaMetrics" element. The first empty result ends the scan.
            iPos = 0;
            arrayList.Clear();
            sOneElementString = GetElement(sXML, "videoMediaMetrics", ref iPos);
            while (sOneElementString != "")
            {
                VideoMediaMetrics resultEntry = new VideoMediaMetrics();
                resultEntry.DeserializeProperties(sOneElementString);
                arrayList.Add(resultEntry);

                sOneElementString = GetElement(sXML, "videoMediaMetrics", ref iPos);
            }
            // If no video elements are found, the array field is left untouched rather than set to
            // null or empty.
            if (arrayList.Count > 0)
            {
                videoMediaMetrics = new VideoMediaMetrics[arrayList.Count];
                for (int index = 0; index < arrayList.Count; index++)
                {
                    // The ArrayList holds objects, so each entry is cast back as it is copied into
                    // the typed array in the order found.
                    videoMediaMetrics[index] = (VideoMediaMetrics)arrayList[index];
                }
            }
            videoMediaMetricsSpecified = GetElementAsBool(sXML, "videoMediaMetricsSpecified");
        }

        #endregion
    }
}
