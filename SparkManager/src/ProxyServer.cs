/*
 * Describes a proxy service for XML exchange: its URI, priority and dual-registration flag, two
 * feature-set availabilities with version numbers, a version string, and a list of transport
 * entries. Each transport entry is a transport type and a port. ProxyServer writes every scalar
 * and nests each TransportTypeInfo by calling its SerializeProperties inside a transportTypeInfo
 * element. On read, ProxyServer scans for those elements and lets a new TransportTypeInfo parse
 * each one. Both types compare by value through null-safe operators and field-by-field Equals.
 * ProxyServer compares its transport list entry by entry through TransportTypeInfo's operator.
 */
using System;
using System.Net;
using System.Windows;
using System.Timers;
using System.Xml;
using System.Collections;
using System.Windows.Automation.Peers;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;
using SparkManager;
using Galdevia.UCA.Logger;

namespace SparkManager
{
    //Generated Code for TransportTypeInfo.
/////////////////////////////////////////////////
public class TransportTypeInfo : XMLObject
{
	/// <summary>
	/// Written by name through TransportType.GetNameFromType and read back through GetTypeFromName.
	/// </summary>
	public TransportType.TYPE type;
	public int port;



	/// <summary>
	/// Null tests run on object references so this operator does not recurse; ProxyServer's Equals
	/// uses it to compare list entries by value.
	/// </summary>
	public static bool operator == (TransportTypeInfo lhs, TransportTypeInfo rhs)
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

	public static bool operator != (TransportTypeInfo lhs, TransportTypeInfo rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as TransportTypeInfo  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		TransportTypeInfo xmlObj = (TransportTypeInfo )obj;
		if (this.type != xmlObj.type)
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
        xmlWriter.WriteElementString("type", TransportType.GetNameFromType(type));
        // Both fields are written unconditionally, so a zero port still produces a port element.
        xmlWriter.WriteElementString("port", Convert.ToString(port));
    }

    public override void DeserializeProperties(string sXML)
	{
        type = TransportType.GetTypeFromName(GetElement(sXML, "type"));
        port = GetElementAsInt(sXML, "port");
	}
}

    //Generated Code for ProxyServer.
/////////////////////////////////////////////////
public class ProxyServer : XMLObject
{
	public string serviceURI;
	public int servicePriority;
	public bool mustDualRegister;
	/// <summary>
	/// Availability and version are separate fields, so two servers with the same availability but
	/// different versions compare unequal.
	/// </summary>
	public FeatureSetAvailability.TYPE supportsASTFeatureSet;
	public int ASTFeatureSetVersion;
	public FeatureSetAvailability.TYPE supportsPPMFeatureSet;
	public int PPMFeatureSetVersion;
	public TransportTypeInfo [] transportTypeInfo;
	public string serviceVersion;



	public static bool operator == (ProxyServer lhs, ProxyServer rhs)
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

	public static bool operator != (ProxyServer lhs, ProxyServer rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as ProxyServer  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		ProxyServer xmlObj = (ProxyServer )obj;
		if (this.serviceURI != xmlObj.serviceURI)
			return false;
		if (this.servicePriority != xmlObj.servicePriority)
			return false;
		if (this.mustDualRegister != xmlObj.mustDualRegister)
			return false;
		if (this.supportsASTFeatureSet != xmlObj.supportsASTFeatureSet)
			return false;
		if (this.ASTFeatureSetVersion != xmlObj.ASTFeatureSetVersion)
			return false;
		if (this.supportsPPMFeatureSet != xmlObj.supportsPPMFeatureSet)
			return false;
		if (this.PPMFeatureSetVersion != xmlObj.PPMFeatureSetVersion)
			return false;
		// A null list and a non-null list, even an empty one, never compare equal. Matching lists
		// need the same length and equal entries at each index.
		if (this.transportTypeInfo == null && xmlObj.transportTypeInfo != null ||
			this.transportTypeInfo != null && xmlObj.transportTypeInfo == null)
		{
			return false;
		}
		if (this.transportTypeInfo != null && xmlObj.transportTypeInfo != null)
		{
			if (this.transportTypeInfo.Length != xmlObj.transportTypeInfo.Length)
				return false;
			for (int i=0; i<this.transportTypeInfo.Length; ++i)
			{
				if (this.transportTypeInfo[i] != xmlObj.transportTypeInfo[i])
					return false;
			}
		}
		if (this.serviceVersion != xmlObj.serviceVersion)
			return false;

		return true;
	}

    /// <summary>
    /// The hash comes only from the base class; the fields compared in Equals do not feed into it.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("serviceURI", serviceURI);
        xmlWriter.WriteElementString("servicePriority", Convert.ToString(servicePriority));
        WriteBoolElement(xmlWriter, "mustDualRegister", this.mustDualRegister);
        xmlWriter.WriteElementString("supportsASTFeatureSet", FeatureSetAvailability.GetNameFromType(supportsASTFeatureSet));
        xmlWriter.WriteElementString("ASTFeatureSetVersion", Convert.ToString(ASTFeatureSetVersion));
        xmlWriter.WriteElementString("supportsPPMFeatureSet", FeatureSetAvailability.GetNameFromType(supportsPPMFeatureSet));
        xmlWriter.WriteElementString("PPMFeatureSetVersion", Convert.ToString(PPMFeatureSetVersion));
        // Entries are written as repeated siblings with no wrapper, between PPMFeatureSetVersion
        // and serviceVersion; null entries are skipped.
        if (transportTypeInfo != null)
        {
            foreach (TransportTypeInfo item in transportTypeInfo)
            {
                if (item == null)
                    continue;
                xmlWriter.WriteStartElement(null, "transportTypeInfo", null);
                item.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        xmlWriter.WriteElementString("serviceVersion", serviceVersion);
    }

    public override void DeserializeProperties(string sXML)
	{
		string sValue = "";
		int iStart = 0;
		ArrayList tmpList = new ArrayList();

        serviceURI = GetElement(sXML, "serviceURI");
        servicePriority = GetElementAsInt(sXML, "servicePriority");
        mustDualRegister = GetElementAsBool(sXML, "mustDualRegister");
        supportsASTFeatureSet = FeatureSetAvailability.GetTypeFromName(GetElement(sXML, "supportsASTFeatureSet"));
        ASTFeatureSetVersion = GetElementAsInt(sXML, "ASTFeatureSetVersion");
        supportsPPMFeatureSet = FeatureSetAvailability.GetTypeFromName(GetElement(sXML, "supportsPPMFeatureSet"));
        PPMFeatureSetVersion = GetElementAsInt(sXML, "PPMFeatureSetVersion");
        iStart = 0;
        tmpList.Clear();
        // Scans the whole input for transportTypeInfo elements, advancing iStart past each one;
        // the first empty result ends the loop.
        sValue = GetElement(sXML, "transportTypeInfo", ref iStart);
        while (sValue != "")
        {
            TransportTypeInfo tmp = new TransportTypeInfo();
            tmp.DeserializeProperties(sValue);
            tmpList.Add(tmp);
            sValue = GetElement(sXML, "transportTypeInfo", ref iStart);
        }
        // Assigned only when at least one entry parsed, so with none the field keeps its prior
        // value, null on a new object.
        if (tmpList.Count > 0)
        {
            transportTypeInfo = new TransportTypeInfo[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                transportTypeInfo[i] = (TransportTypeInfo)tmpList[i];
            }
        }
        serviceVersion = GetElement(sXML, "serviceVersion");
	}
}
}
