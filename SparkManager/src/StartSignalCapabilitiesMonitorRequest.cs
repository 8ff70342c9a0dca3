/*
 * Carries two switches, for video and audio, compared by value together with the base part. They
 * round-trip through XML as two boolean elements written by WriteBoolElement and read by
 * GetElementAsBool.
 */
using System;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This API starts the monitoring of far end signal capabilities event.
    /// </summary>
    public class StartSignalCapabilitiesMonitorRequest : BaseRequest
    {
        /// <summary>
        /// Defaults are video on and audio off. Both are always serialized, so the defaults appear
        /// explicitly in the XML.
        /// </summary>
        public bool videoEnabled = true;
        public bool audioEnabled = false;
        #region Equality and Cloning

        /// <summary>
        /// "is null" avoids recursion into this operator; one null side gives false, and two give
        /// true.
        /// </summary>
        public static bool operator ==(StartSignalCapabilitiesMonitorRequest lhs, StartSignalCapabilitiesMonitorRequest rhs)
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

        public static bool operator !=(StartSignalCapabilitiesMonitorRequest lhs, StartSignalCapabilitiesMonitorRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is StartSignalCapabilitiesMonitorRequest e)) return false;
            if (!base.Equals(obj)) return false;

            if (videoEnabled != e.videoEnabled) return false;
            if (audioEnabled != e.audioEnabled) return false;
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
            WriteBoolElement(xmlWriter, "videoEnabled", videoEnabled);
            WriteBoolElement(xmlWriter, "audioEnabled", audioEnabled);

        }

        public override void DeserializeProperties(string sXML)
        {

            // Both fields are assigned unconditionally, so the initial defaults do not survive
            // deserialization, whatever the XML contains.
            videoEnabled = GetElementAsBool(sXML, "videoEnabled");
            audioEnabled = GetElementAsBool(sXML, "audioEnabled");
        }

        #endregion
    }
}
