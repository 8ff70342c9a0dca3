/*
 * A request naming a server, sent as a single serverName XML element and parsed back from the same
 * element name. Equality combines the base request check with the serverName string.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class GetAttributesShownRequest : BaseRequest
  {
		public string serverName;
    public static bool operator == (GetAttributesShownRequest lhs, GetAttributesShownRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (GetAttributesShownRequest lhs, GetAttributesShownRequest rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as GetAttributesShownRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        GetAttributesShownRequest op = (GetAttributesShownRequest) obj;

				// Compared by content, as strings.
				if (serverName != op.serverName) return false;
        return true;
    }

    /// <summary>
    /// Only the base supplies the hash; serverName is left out.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
			// Written even when serverName is null, unlike the optional elements in some sibling
			// messages.
			xmlWriter.WriteElementString("serverName", serverName);
    }

    public override void DeserializeProperties (string sXML)
    {
			serverName = GetElement(sXML, "serverName");
    }
	}
}
