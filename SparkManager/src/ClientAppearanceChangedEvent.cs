/*
 * An event message carrying one appearance-state string, which it writes as an XML element when
 * set and reads back by name. Equality requires matching base message fields and the same string.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class ClientAppearanceChangedEvent : BaseMessage
  {
		public string appearanceState;
    public static bool operator == (ClientAppearanceChangedEvent lhs, ClientAppearanceChangedEvent rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (ClientAppearanceChangedEvent lhs, ClientAppearanceChangedEvent rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as ClientAppearanceChangedEvent == null)
            return false;
        if (!base.Equals(obj))
            return false;

        ClientAppearanceChangedEvent op = (ClientAppearanceChangedEvent) obj;

				// String != compares contents, so two separately built messages with the same
				// state text are equal here.
				if (appearanceState != op.appearanceState) return false;
        return true;
    }

    /// <summary>
    /// Hash ignores appearanceState.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
				// When appearanceState is null the element is left out entirely.
				if (appearanceState != null)
				{
					xmlWriter.WriteElementString("appearanceState", appearanceState);
				}
    }

    public override void DeserializeProperties (string sXML)
    {
			appearanceState = GetElement (sXML, "appearanceState"); ;
    }
	}
}
