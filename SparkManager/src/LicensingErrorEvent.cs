/*
 * Event message carrying an integer error code, written as its string form in an errorCode element
 * and read back as an int. Equality compares errorCode after the base message.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class LicensingErrorEvent : BaseMessage
  {
		public int errorCode;
    public static bool operator == (LicensingErrorEvent lhs, LicensingErrorEvent rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (LicensingErrorEvent lhs, LicensingErrorEvent rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as LicensingErrorEvent == null)
            return false;
        if (!base.Equals(obj))
            return false;

        LicensingErrorEvent op = (LicensingErrorEvent) obj;

				if (errorCode != op.errorCode) return false;
        return true;
    }

    /// <summary>
    /// errorCode is not part of the hash.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      // Convert.ToString turns the int into text, for example 42 becomes "42", which
      // GetElementAsInt reads back.
      xmlWriter.WriteElementString ("errorCode", Convert.ToString (errorCode));
    }

    public override void DeserializeProperties (string sXML)
    {
      errorCode = GetElementAsInt(sXML, "errorCode" );
    }
	}
}
