/*
 * Request sending an LdapAttributeData payload wrapped in a data element. The payload serializes
 * its own children inside the wrapper and is rebuilt from the extracted element text on parse.
 * Equality requires the base request and the payload to match.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class SetAttributesShownRequest : BaseRequest
  {
			public LdapAttributeData data;
    public static bool operator == (SetAttributesShownRequest lhs, SetAttributesShownRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (SetAttributesShownRequest lhs, SetAttributesShownRequest rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as SetAttributesShownRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        SetAttributesShownRequest op = (SetAttributesShownRequest) obj;

				if (data != op.data) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
				// No data element is written when data is null.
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
			// An empty extract skips construction, so data stays null on a fresh instance when the
			// element is absent or empty.
			if (subXml != "")
			{
				data = new LdapAttributeData();
				data.DeserializeProperties(subXml);
			}
    }
	}
}
