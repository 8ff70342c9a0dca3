/*
 * Converts one call session entry to and from XML. SerializeProperties writes the four fields as
 * child elements into a writer that the caller supplies. DeserializeProperties reads them back by
 * element name from an XML string, reading the two ids as integers.
 */
using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// One call session in a call session list. Every field is always written.
    /// </summary>
    public class CallSessionInformation : XMLObject
    {
        public int connectionId;
        public int lineAppearanceId;
        public string remoteAddress;
        public string remoteUserName;

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            xmlWriter.WriteElementString("lineAppearanceId", Convert.ToString(lineAppearanceId));
            // A null remoteAddress or remoteUserName is still written, as an empty element,
            // because WriteElementString writes no text for a null value.
            xmlWriter.WriteElementString("remoteAddress", remoteAddress);
            xmlWriter.WriteElementString("remoteUserName", remoteUserName);
        }

        public override void DeserializeProperties(string sXML)
        {
            connectionId = GetElementAsInt(sXML, "connectionId");
            lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");
            remoteAddress = GetElement(sXML, "remoteAddress");
            remoteUserName = GetElement(sXML, "remoteUserName");
        }
    }
}
