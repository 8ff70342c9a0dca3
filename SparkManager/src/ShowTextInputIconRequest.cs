/*
 * Defines a request carrying one flag, showIcon, with value equality and XML read and write on top
 * of BaseRequest. Equals first requires BaseRequest's own comparison to succeed. The flag goes out
 * through the shared WriteBoolElement helper and comes back through GetElementAsBool.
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
    //Generated Code for ShowTextInputIconRequest.
/////////////////////////////////////////////////
public class ShowTextInputIconRequest : BaseRequest
{
	public bool showIcon;



	/// <summary>
	/// Null checks go through object so this operator does not call itself; two nulls are equal,
	/// one null is not.
	/// </summary>
	public static bool operator == (ShowTextInputIconRequest lhs, ShowTextInputIconRequest rhs)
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

	public static bool operator != (ShowTextInputIconRequest lhs, ShowTextInputIconRequest rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as ShowTextInputIconRequest  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		ShowTextInputIconRequest xmlObj = (ShowTextInputIconRequest )obj;
		if (this.showIcon != xmlObj.showIcon)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        // The flag is written every time, false included.
        WriteBoolElement(xmlWriter, "showIcon", this.showIcon);
    }

    public override void DeserializeProperties(string sXML)
	{
        showIcon = GetElementAsBool(sXML, "showIcon");
	}
}
}
