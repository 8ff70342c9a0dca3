/*
 * Carries an XPath filter and an event frequency for ending a metrics monitor. Equality covers
 * both fields plus the base part. SerializeProperties writes the two fields as child elements, and
 * DeserializeProperties reads them back by the same element names.
 */
using System;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This API ends the media metrics monitor.
    /// </summary>
    public class EndMetricMonitorRequest : BaseRequest
    {
        /// <summary>
        ///   An XPath filter query to monitor a specific metrics such as media-metrics/audio-media-metrics/sessions/[galdevia-sparkclient-session:conferenceId = 0].
        /// </summary>
        public string XPathQuery;
        /// <summary>
        ///   The event generation frequency.
        /// </summary>
        public MetricSubFrequency.TYPE eventFrequency = new MetricSubFrequency.TYPE();
        #region Equality and Cloning

        /// <summary>
        /// The null checks use "is null" rather than "==", because "==" here would call this
        /// operator again and recurse. Two nulls compare equal; a single null does not.
        /// </summary>
        public static bool operator ==(EndMetricMonitorRequest lhs, EndMetricMonitorRequest rhs)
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

        public static bool operator !=(EndMetricMonitorRequest lhs, EndMetricMonitorRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is EndMetricMonitorRequest e)) return false;
            if (!base.Equals(obj)) return false;

            // The two-argument static object.Equals treats two null queries as equal and does not
            // throw when only one side is null.
            if (!Equals(XPathQuery, e.XPathQuery)) return false;
            if (eventFrequency != e.eventFrequency) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Only the base part feeds the hash; XPathQuery and eventFrequency are not mixed in.
            return base.GetHashCode();
        }

        #endregion
        #region XML Serialization

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("XPathQuery", XPathQuery);
            xmlWriter.WriteElementString("eventFrequency", MetricSubFrequency.GetNameFromType(eventFrequency));

        }

        public override void DeserializeProperties(string sXML)
        {

            XPathQuery = GetElement(sXML, "XPathQuery");
            // The frequency is stored as its name text and turned back into the type here,
            // mirroring GetNameFromType on the write side.
            eventFrequency = MetricSubFrequency.GetTypeFromName(GetElement(sXML, "eventFrequency"));
        }

        #endregion
    }
}
