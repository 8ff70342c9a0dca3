/*
 * Defines two small XML-backed records used inside a feature: a name/value attribute and a set of
 * call details. Each has null-safe == and != operators, and an Equals that compares fields one by
 * one after the base check. Each has SerializeProperties and DeserializeProperties methods that
 * write and read one child element per field. The enclosing feature wraps each instance in its own
 * attribute or callinfo element. It passes only that element's content to DeserializeProperties,
 * so these readers look up field names within a single entry.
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
    //Generated Code for ASTFeatureAttribute.
/////////////////////////////////////////////////
public class ASTFeatureAttribute : XMLObject
{
	public string name;
	public string value;



	/// <summary>
	/// Reference checks through object keep this operator from calling itself; a feature's Equals
	/// relies on it to compare attribute entries by value.
	/// </summary>
	public static bool operator == (ASTFeatureAttribute lhs, ASTFeatureAttribute rhs)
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

	public static bool operator != (ASTFeatureAttribute lhs, ASTFeatureAttribute rhs)
	{
		return !(lhs == rhs);
	}

    /// <summary>
    /// Both name and value must match as strings, after the XMLObject part matches.
    /// </summary>
    public override bool Equals (object obj)
	{
		if (obj as ASTFeatureAttribute  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		ASTFeatureAttribute xmlObj = (ASTFeatureAttribute )obj;
		if (this.name != xmlObj.name)
			return false;
		if (this.value != xmlObj.value)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("name", name);
        // value is optional on write, but name is written even when null.
        if (value != null) { 
            xmlWriter.WriteElementString("value", value);
        }
    }

    public override void DeserializeProperties(string sXML)
	{
        name = GetElement(sXML, "name");
        value = GetElement(sXML, "value");
	}
}

    //Generated Code for FeatureCallInfo.
/////////////////////////////////////////////////
public class FeatureCallInfo : XMLObject
{
	public string call_id;
	public string alert;
	public string calling_name;
	public string calling_num;
	public string called_name;
	public string called_num;



	/// <summary>
	/// Same null-safe pattern as above; a feature's Equals uses it to compare call-info entries.
	/// </summary>
	public static bool operator == (FeatureCallInfo lhs, FeatureCallInfo rhs)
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

	public static bool operator != (FeatureCallInfo lhs, FeatureCallInfo rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		// The six strings are compared by value, in declaration order, stopping at the first
		// difference.
		if (obj as FeatureCallInfo  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		FeatureCallInfo xmlObj = (FeatureCallInfo )obj;
		if (this.call_id != xmlObj.call_id)
			return false;
		if (this.alert != xmlObj.alert)
			return false;
		if (this.calling_name != xmlObj.calling_name)
			return false;
		if (this.calling_num != xmlObj.calling_num)
			return false;
		if (this.called_name != xmlObj.called_name)
			return false;
		if (this.called_num != xmlObj.called_num)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// All six fields are written every time, null or not.
    /// </summary>
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("call_id", call_id);
        xmlWriter.WriteElementString("alert", alert);
        xmlWriter.WriteElementString("calling_name", calling_name);
        xmlWriter.WriteElementString("calling_num", calling_num);
        xmlWriter.WriteElementString("called_name", called_name);
        xmlWriter.WriteElementString("called_num", called_num);
    }

    public override void DeserializeProperties(string sXML)
	{
        call_id = GetElement(sXML, "call_id");
        alert = GetElement(sXML, "alert");
        calling_name = GetElement(sXML, "calling_name");
        calling_num = GetElement(sXML, "calling_num");
        called_name = GetElement(sXML, "called_name");
        called_num = GetElement(sXML, "called_num");
	}
}
}
