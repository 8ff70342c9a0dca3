/*
 * Requests by server name: one serverName XML element out, the same element read back in. Equality
 * adds serverName to the base request comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class GetDialableAttributesRequest : BaseRequest
  {
		public string serverName;
    public static bool operator == (GetDialableAttributesRequest lhs, GetDialableAttributesRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (GetDialableAttributesRequest lhs, GetDialableAttributesRequest rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as GetDialableAttributesRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        GetDialableAttributesRequest op = (GetDialableAttributesRequest) obj;

				if (serverName != op.serverName) return false;
        return true;
    }

    /// <summary>
    /// serverName does not feed the hash; the base value is returned.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
			// serverName is written unconditionally, including when it is null.
			xmlWriter.WriteElementString("serverName", serverName);
    }

    public override void DeserializeProperties (string sXML)
    {
			// Overwrites serverName with whatever GetElement extracts, with no fallback to the
			// previous value.
			serverName = GetElement(sXML, "serverName");
    }
	}
}
