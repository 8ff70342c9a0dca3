/*
 * Request carrying an LdapAttributeData payload. Output nests the payload's elements inside a data
 * element, and input pulls that element's text and feeds it to a new LdapAttributeData. Equality
 * checks the base request, then the payload.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class SetDialableAttributesRequest : BaseRequest
  {
		public LdapAttributeData data;
    public static bool operator == (SetDialableAttributesRequest lhs, SetDialableAttributesRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (SetDialableAttributesRequest lhs, SetDialableAttributesRequest rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as SetDialableAttributesRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        SetDialableAttributesRequest op = (SetDialableAttributesRequest) obj;

				// Payload comparison uses the != available for LdapAttributeData.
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
					// Bracketing the payload call keeps its elements inside data.
					xmlWriter.WriteStartElement(null, "data", null);
					data.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
    }

    public override void DeserializeProperties (string sXML)
    {
			string subXml;
			subXml = GetElement(sXML, "data");
			// When the extract is empty no payload is built and data keeps its previous value.
			if (subXml != "")
			{
				data = new LdapAttributeData();
				data.DeserializeProperties(subXml);
			}
    }
	}
}
