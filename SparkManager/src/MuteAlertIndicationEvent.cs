/*
 * Event message carrying a single mute-alert flag, serialized with WriteBoolElement and parsed
 * with GetElementAsBool under the element name mute-alert. Equality compares the flag after the
 * base message.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class MuteAlertIndicationEvent : BaseMessage
  {
    public bool mutealert;
    public static bool operator == (MuteAlertIndicationEvent lhs, MuteAlertIndicationEvent rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (MuteAlertIndicationEvent lhs, MuteAlertIndicationEvent rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as MuteAlertIndicationEvent == null)
            return false;
        if (!base.Equals(obj))
            return false;

        MuteAlertIndicationEvent op = (MuteAlertIndicationEvent) obj;

				if (mutealert != op.mutealert) return false;
        return true;
    }

    /// <summary>
    /// mutealert does not change the hash.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
        // The hyphenated element name differs from the field name and must stay identical to the
        // one in DeserializeProperties.
        WriteBoolElement(xmlWriter, "mute-alert", mutealert);
    }

    public override void DeserializeProperties (string sXML)
    {
        mutealert = GetElementAsBool(sXML, "mute-alert");
    }
	}
}
