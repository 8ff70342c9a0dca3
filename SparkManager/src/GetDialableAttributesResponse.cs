/*
 * Response carrying an LdapAttributeData payload, nested under a data element on output and
 * rebuilt from that element on input. Equality covers the base response and the payload.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class GetDialableAttributesResponse : BaseResponse
  {
		public LdapAttributeData data;
    public static bool operator == (GetDialableAttributesResponse lhs, GetDialableAttributesResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (GetDialableAttributesResponse lhs, GetDialableAttributesResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as GetDialableAttributesResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        GetDialableAttributesResponse op = (GetDialableAttributesResponse) obj;
				// Uses the != available for LdapAttributeData, so that type decides what counts as
				// equal payloads.
				if (data != op.data) return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
				if (data != null)
				{
					// Start and end calls bracket the payload's own elements so they land as
					// children of data.
					xmlWriter.WriteStartElement(null, "data", null);
					data.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
    }

    public override void DeserializeProperties (string sXML)
    {
			string subXml="";
			subXml = GetElement(sXML, "data");
			// A fresh LdapAttributeData is built only when the extract is non-empty; otherwise
			// data keeps its prior value.
			if (subXml != "")
			{
				data = new LdapAttributeData();
				data.DeserializeProperties(subXml);
			}
    }

	}
}
