/*
 * Base of the message hierarchy. Serialize writes one XML document whose root element is named
 * after the runtime class and placed in the m_sSchemaName namespace; SerializeProperties fills in
 * the body. Deserialize passes the raw text to DeserializeProperties.
 */
using System.Xml;

namespace SparkManager
{
    public class BaseMessage : XMLObject
    {
        public string m_sSchemaName = "http://www.galdevia.com/schemas/UISchema.xsd";

        public BaseMessage()
        {
        }

        public override bool Equals(object obj)
        {
            // At this level equality is only a type test, so any two BaseMessage instances compare
            // equal.
            if (obj as BaseMessage == null)
            {
                return false;
            }
            else
                return true;
        }

        public override int GetHashCode()
        {
            // A constant hash keeps hashing consistent with the type-only Equals above.
            return 0;
        }

        public virtual void Deserialize(string sXML)
        {
            DeserializeProperties(sXML);
        }

        public virtual void Serialize(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartDocument();
            // Using GetType().Name makes each subclass its own root element name, such as
            // RegisterApplicationRequest.
            xmlWriter.WriteStartElement(null, GetType().Name, m_sSchemaName);
            SerializeProperties(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
        }

        public void SetSchemaName(string SchemaName)
        {
            m_sSchemaName = SchemaName;
        }
    };
}
