/*
 * A response wrapping one LdapAttributeData object. Serialization nests that object's own output
 * inside a data element, and parsing extracts the data element's text and hands it to a fresh
 * LdapAttributeData. Equality checks the base response, then data with LdapAttributeData's
 * operator.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class GetAttributesShownResponse : BaseResponse
  {
		public LdapAttributeData data;

    public static bool operator == (GetAttributesShownResponse lhs, GetAttributesShownResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (GetAttributesShownResponse lhs, GetAttributesShownResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as GetAttributesShownResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        GetAttributesShownResponse op = (GetAttributesShownResponse) obj;

				if (data != op.data) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
				// Null data writes nothing, so no empty data wrapper appears.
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
			// An empty extract leaves data untouched, so a response with no data element keeps
			// whatever data held before.
			if (subXml != "")
			{
				data = new LdapAttributeData();
				data.DeserializeProperties(subXml);
			}
    }
	}
}
