/*
 * Carries one audio and one video metrics object, each optional. Equality is delegated to the
 * nested objects, and the XML has two optional wrapper elements. On read, each wrapper that yields
 * text gets a new nested object, which parses that text itself.
 */
using System;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   The response to a getRemoteAdaptorMetrics API call.
    /// </summary>
    public class GetRemoteAdaptorMetricsResponse : BaseResponse
    {
        /// <summary>
        ///   This class represents the combined audio media session metrics.
        /// </summary>
        public AudioMediaMetrics audioMediaMetrics;
        /// <summary>
        ///   This class represents the combined video media session metrics.
        /// </summary>
        public VideoMediaMetrics videoMediaMetrics;
        #region Equality and Cloning

        public static bool operator ==(GetRemoteAdaptorMetricsResponse lhs, GetRemoteAdaptorMetricsResponse rhs)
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

        public static bool operator !=(GetRemoteAdaptorMetricsResponse lhs, GetRemoteAdaptorMetricsResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is GetRemoteAdaptorMetricsResponse e)) return false;
            if (!base.Equals(obj)) return false;

            // object.Equals makes two null members equal and one null member unequal without
            // throwing, and otherwise defers to the nested type's Equals.
            if (!Equals(audioMediaMetrics, e.audioMediaMetrics)) return false;
            if (!Equals(videoMediaMetrics, e.videoMediaMetrics)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // The hash is the base hash only; neither nested object contributes.
            return base.GetHashCode();
        }

        #endregion
        #region XML Serialization

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null member writes no element at all, which the read side sees as an empty
            // GetElement result.
            if (audioMediaMetrics != null)
            {
                xmlWriter.WriteStartElement(null, "audioMediaMetrics", null);
                audioMediaMetrics.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (videoMediaMetrics != null)
            {
                xmlWriter.WriteStartElement(null, "videoMediaMetrics", null);
                videoMediaMetrics.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {

            string sAudioMediaMetrics = GetElement(sXML, "audioMediaMetrics");
            // With no element found, the member is left unassigned, so a value already set on an
            // existing instance survives deserialization.
            if (sAudioMediaMetrics != "")
            {
                audioMediaMetrics = new AudioMediaMetrics();
                audioMediaMetrics.DeserializeProperties(sAudioMediaMetrics);
            }
            string sVideoMediaMetrics = GetElement(sXML, "videoMediaMetrics");
            if (sVideoMediaMetrics != "")
            {
                videoMediaMetrics = new VideoMediaMetrics();
                videoMediaMetrics.DeserializeProperties(sVideoMediaMetrics);
            }
        }

        #endregion
    }
}
