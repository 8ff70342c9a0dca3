/*
 * Maps one voice mail header to and from XML. SerializeProperties writes each field as a child
 * element named after that field, and DeserializeProperties reads the same element names back
 * through the base class's typed readers.
 */
using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Header of one voice mail message. Every field is always written.
    /// </summary>
    public class VMMMessageHeader : XMLObject
    {
        public string VMMMessageId;
        public string callerName;
        public string callerNumber;
        public string receivedTime;
        public int duration;
        public bool read;
        public bool urgent;

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("VMMMessageId", VMMMessageId);
            xmlWriter.WriteElementString("callerName", callerName);
            xmlWriter.WriteElementString("callerNumber", callerNumber);
            xmlWriter.WriteElementString("receivedTime", receivedTime);
            // duration is written as decimal text, so 42 becomes the element text "42", the form
            // GetElementAsInt reads back.
            xmlWriter.WriteElementString("duration", Convert.ToString(duration));
            WriteBoolElement(xmlWriter, "read", read);
            WriteBoolElement(xmlWriter, "urgent", urgent);
        }

        public override void DeserializeProperties(string sXML)
        {
            // Each element name read here must match the one written in SerializeProperties, or
            // that field will not survive a round trip.
            VMMMessageId = GetElement(sXML, "VMMMessageId");
            callerName = GetElement(sXML, "callerName");
            callerNumber = GetElement(sXML, "callerNumber");
            receivedTime = GetElement(sXML, "receivedTime");
            duration = GetElementAsInt(sXML, "duration");
            read = GetElementAsBool(sXML, "read");
            urgent = GetElementAsBool(sXML, "urgent");
        }
    }
}
