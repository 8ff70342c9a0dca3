/*
 * Holds one audio metrics block and a list of video metrics blocks returned for a session, with
 * deep value equality and an XML round trip. SerializeProperties wraps the audio block and each
 * non-null video block in their own elements and lets each nested object write its own contents.
 * DeserializeProperties finds those elements by name and hands each element's text to a fresh
 * nested object. The video list is rebuilt by scanning repeated "videoMediaMetrics" elements with
 * a moving position.
 */
using System;
using System.Collections;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This message contains the information returned from a request to retrieve the current audio-video session metrics.
    /// </summary>
    public class GetCurrentSessionMediaMetricsResponse : BaseResponse
    {
        /// <summary>
        ///   This element consists of a sequence of audio media session metrics.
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

        public static bool operator ==(GetCurrentSessionMediaMetricsResponse lhs, GetCurrentSessionMediaMetricsResponse rhs)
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

        public static bool operator !=(GetCurrentSessionMediaMetricsResponse lhs, GetCurrentSessionMediaMetricsResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is GetCurrentSessionMediaMetricsResponse e)) return false;
            if (!base.Equals(obj)) return false;

            if (!Equals(audioMediaMetrics, e.audioMediaMetrics)) return false;
            // A null array and a non-null array differ, so an empty array never equals a null one.
            if ((videoMediaMetrics is null && e.videoMediaMetrics is object) || (videoMediaMetrics is object && e.videoMediaMetrics is null))
            {
                return false;
            }

            if (videoMediaMetrics is object && e.videoMediaMetrics is object)
            {
                // Arrays are compared in order, and object.Equals handles null slots. For example,
                // two length-2 arrays whose second items differ are unequal.
                if (videoMediaMetrics.Length != e.videoMediaMetrics.Length) return false;
                for (int i = 0; i < videoMediaMetrics.Length; i++)
                {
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
            // Each nested object is written inside its own wrapper element so
            // DeserializeProperties can find it again by the same name.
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
                    // Null slots are dropped. An array [a, null, b] is written as two elements and
                    // reads back as a two-item array that no longer equals the original.
                    if (item is null) continue;
                    xmlWriter.WriteStartElement(null, "videoMediaMetrics", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            // The flag is written as an element of its own and is not consulted when deciding
            // whether to write the array.
            WriteBoolElement(xmlWriter, "videoMediaMetricsSpecified", videoMediaMetricsSpecified);

        }

        public override void DeserializeProperties(string sXML)
        {
            int iPos;
            string sOneElementString;
            ArrayList arrayList = new ArrayList();

            string sAudioMediaMetrics = GetElement(sXML, "audioMediaMetrics");
            if (sAudioMediaMetrics != "")
            {
                audioMediaMetrics = new AudioMediaMetrics();
                audioMediaMetrics.DeserializeProperties(sAudioMediaMetrics);
            }
            // iPos carries the search position between GetElement calls, so each call returns the
            // next "videoMediaMetrics" element. The scan ends at the first empty result.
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
            // With no video elements found, the field is not assigned and keeps whatever it held
            // before.
            if (arrayList.Count > 0)
            {
                videoMediaMetrics = new VideoMediaMetrics[arrayList.Count];
                for (int index = 0; index < arrayList.Count; index++)
                {
                    videoMediaMetrics[index] = (VideoMediaMetrics)arrayList[index];
                }
            }
            videoMediaMetricsSpecified = GetElementAsBool(sXML, "videoMediaMetricsSpecified");
        }

        #endregion
    }
}
