/*
 * Converts the endpoint's host name, IP address and MAC address to and from XML. Each is written
 * as a child element and read back by element name.
 */
using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Details of the application endpoint. Every field is always written.
    /// </summary>
    public class EndpointInfo : XMLObject
    {
        public string hostName;
        public string ipAddress;
        public string macAddress;

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null field still produces its element, written empty.
            xmlWriter.WriteElementString("hostName", hostName);
            xmlWriter.WriteElementString("ipAddress", ipAddress);
            xmlWriter.WriteElementString("macAddress", macAddress);
        }

        public override void DeserializeProperties(string sXML)
        {
            hostName = GetElement(sXML, "hostName");
            ipAddress = GetElement(sXML, "ipAddress");
            macAddress = GetElement(sXML, "macAddress");
        }
    }
}
