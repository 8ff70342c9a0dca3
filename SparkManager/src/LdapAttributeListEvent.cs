/*
 * Event message carrying an LdapAttributeData list under a data element. Serialization delegates
 * to the payload inside that wrapper, parsing builds a new payload from the extracted text, and
 * equality pairs the base message check with the payload comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class LdapAttributeListEvent : BaseMessage
  {
		public LdapAttributeData data;
    public static bool operator == (LdapAttributeListEvent lhs, LdapAttributeListEvent rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (LdapAttributeListEvent lhs, LdapAttributeListEvent rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as LdapAttributeListEvent == null)
            return false;
        if (!base.Equals(obj))
            return false;

        LdapAttributeListEvent op = (LdapAttributeListEvent) obj;

				if (data != op.data) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
				// With null data the wrapper element is skipped.
				if (data != null)
				{
					xmlWriter.WriteStartElement(null, "data", null);
					data.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
    }

    public override void DeserializeProperties (string sXML)
    {
			string subXml;
			subXml = GetElement(sXML, "data");
			// Only a non-empty extract replaces data; an event lacking the element leaves the
			// field as it was, null on a new instance.
			if (subXml != "")
			{
				data = new LdapAttributeData();
				data.DeserializeProperties(subXml);
			}
    }
	}
}
