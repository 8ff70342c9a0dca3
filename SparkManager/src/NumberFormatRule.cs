/*
 * Holds an optional extension length and two optional location strings. XML read and write and
 * value equality follow the XMLObject pattern. Every field is optional on write: extLength appears
 * only when extLengthSpecified is true, and each string only when it is non-null.
 */
using System;
using System.Windows;
using System.Timers;
using System.Xml;
using System.Windows.Automation.Peers;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Galdevia.UCA.Logger;

namespace SparkManager
{
    //Generated Code for NumberFormatRule.
/////////////////////////////////////////////////
public class NumberFormatRule : XMLObject
{
	public int extLength;
	/// <summary>
	/// Tracks whether extLength carries a value; on read it is set from whether an extLength
	/// element parsed.
	/// </summary>
	public bool extLengthSpecified;
	public string interLocation;
	public string intraLocation;



	public static bool operator == (NumberFormatRule lhs, NumberFormatRule rhs)
	{
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
		return lhs.Equals(rhs);
	}

	public static bool operator != (NumberFormatRule lhs, NumberFormatRule rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as NumberFormatRule  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		NumberFormatRule xmlObj = (NumberFormatRule )obj;
		if (this.extLength != xmlObj.extLength)
			return false;
		// Equal lengths with different Specified flags still compare unequal.
		if (this.extLengthSpecified != xmlObj.extLengthSpecified)
			return false;
		if (this.interLocation != xmlObj.interLocation)
			return false;
		if (this.intraLocation != xmlObj.intraLocation)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        if (extLengthSpecified == true) { 
            xmlWriter.WriteElementString("extLength", Convert.ToString(extLength));
        }
        if (interLocation != null) { 
            xmlWriter.WriteElementString("interLocation", interLocation);
        }
        if (intraLocation != null) { 
            xmlWriter.WriteElementString("intraLocation", intraLocation);
        }
    }

    public override void DeserializeProperties(string sXML)
	{
		bool blnRetValue = false;
		// The ref overload reports success in blnRetValue, which becomes extLengthSpecified, so a
		// rule read without extLength writes none back out.
		extLength = GetElementAsInt(sXML, "extLength", ref blnRetValue);
		extLengthSpecified = blnRetValue;
		interLocation = GetElement(sXML, "interLocation");
		intraLocation = GetElement(sXML, "intraLocation");
	}
}
}
