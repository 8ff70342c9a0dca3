/*
 * Holds an address string and a port number, with value equality and XML read and write in the
 * XMLObject pattern. Both fields are always written, the address even when null, and both are read
 * back with the base class helpers. Equality requires the base comparison, the same address text
 * and the same port.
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
    //Generated Code for TransportAddress.
/////////////////////////////////////////////////
public class TransportAddress : XMLObject
{
	public string address;
	public int port;



	/// <summary>
	/// Casting to object keeps the null checks from re-entering this operator; two nulls are equal,
	/// one null is not, and otherwise Equals decides.
	/// </summary>
	public static bool operator == (TransportAddress lhs, TransportAddress rhs)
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

	public static bool operator != (TransportAddress lhs, TransportAddress rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as TransportAddress  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		TransportAddress xmlObj = (TransportAddress )obj;
		if (this.address != xmlObj.address)
			return false;
		if (this.port != xmlObj.port)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("address", address);
        xmlWriter.WriteElementString("port", Convert.ToString(port));
    }

    public override void DeserializeProperties(string sXML)
	{
        address = GetElement(sXML, "address");
        port = GetElementAsInt(sXML, "port");
	}
}
}
