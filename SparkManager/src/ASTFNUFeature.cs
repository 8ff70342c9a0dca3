/*
 * Holds a type string, a list of string parameters, a label and a default-label flag, and converts
 * them to and from XML like the other XMLObject types. Equals compares each field, and compares
 * the parameter list entry by entry. SerializeProperties writes each value that is set, and
 * DeserializeProperties reads them back. Parameters sit as parameter elements inside an FNUData
 * wrapper. On read, the wrapper's content is extracted first and then scanned.
 */
using System;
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
    //Generated Code for FNU Dynamic Data.
/////////////////////////////////////////////////
public class ASTFNUFeature : XMLObject
{
	public string FNUType;
	public string [] FNUData;
	/// <summary>
	/// Starts true on a new object; DeserializeProperties overwrites it with whatever
	/// GetElementAsBool returns for isDefaultLabel.
	/// </summary>
	public bool isDefaultLabel = true;
	public string label;



	public static bool operator == (ASTFNUFeature lhs, ASTFNUFeature rhs)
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

	public static bool operator != (ASTFNUFeature lhs, ASTFNUFeature rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as ASTFNUFeature  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		ASTFNUFeature xmlObj = (ASTFNUFeature )obj;
		if (this.FNUType != xmlObj.FNUType)
			return false;
		if (this.FNUData == null && xmlObj.FNUData != null ||
			this.FNUData != null && xmlObj.FNUData == null)
		{
			return false;
		}
		if (this.FNUData != null && xmlObj.FNUData != null)
		{
			if (this.FNUData.Length != xmlObj.FNUData.Length)
				return false;
			for (int i=0; i<this.FNUData.Length; ++i)
			{
				// String != compares text, so every parameter must match in both value and
				// position.
				if (this.FNUData[i] != xmlObj.FNUData[i])
					return false;
			}
		}
		if (this.isDefaultLabel != xmlObj.isDefaultLabel)
			return false;
		if (this.label != xmlObj.label)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        // FNUType and label are written only when non-null, while isDefaultLabel is written every
        // time.
        if (FNUType != null)
        {
            xmlWriter.WriteElementString("FNUType", FNUType);
        }
        if (FNUData != null)
        {
            xmlWriter.WriteStartElement(null, "FNUData", null);
            foreach (string item in FNUData)
            {
                xmlWriter.WriteElementString("parameter", item);
            }
            xmlWriter.WriteEndElement();
        }
        WriteBoolElement(xmlWriter, "isDefaultLabel", this.isDefaultLabel);
        if (label != null)
        {
            xmlWriter.WriteElementString("label", label);
        }
    }

    public override void DeserializeProperties(string sXML)
	{
		string sValue = "";
		int iStart = 0;
		ArrayList tmpList = new ArrayList();

        FNUType = GetElement(sXML, "FNUType");
        iStart = 0;
        tmpList.Clear();
        string sBasic_FNUData = GetElement(sXML, "FNUData");
        // iPrev holds the scan position from before each read, so the loop can tell whether
        // GetElement found another element.
        int iPrev = iStart;
        sValue = GetElement(sBasic_FNUData, "parameter", ref iStart);
        // The scan ends when no further parameter element moves iStart, which also covers a
        // missing FNUData element. An empty or null parameter reads back as an empty string.
        while (iStart != iPrev)
        {
            string tmp = sValue;
            tmpList.Add(tmp);
            iPrev = iStart;
            sValue = GetElement(sBasic_FNUData, "parameter", ref iStart);
        }
        // When no parameters were found, FNUData keeps its previous value, null on a new object.
        if (tmpList.Count > 0)
        {
            FNUData = new string[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                FNUData[i] = (string)tmpList[i];
            }
        }
        isDefaultLabel = GetElementAsBool(sXML, "isDefaultLabel");
        label = GetElement(sXML, "label");
	}
}
}
