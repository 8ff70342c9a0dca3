/*
 * Defines three XML-backed data types: a feature record, a list of such records, and a one-field
 * event. Each type writes its fields as child elements in SerializeProperties. Each rebuilds its
 * fields from an XML string in DeserializeProperties, using the XMLObject helpers GetElement,
 * GetElementAsInt and GetElementAsBool. Each compares field by field in Equals. A feature list
 * writes each feature by calling that feature's own SerializeProperties inside a feature element,
 * and a feature does the same for its attribute and call-info entries, so one call at the top
 * writes or reads the whole tree. Optional values are written only when set, and their presence is
 * recorded again on read.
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
    //Generated Code for ASTFeature.
/////////////////////////////////////////////////
public class ASTFeature : XMLObject
{
	public string fnu;
	public string state;
	public string type;
	public string category;
	public bool createsSession;
	public int orderPriority;
	public int location;
	/// <summary>
	/// Set on read from whether a location element parsed; location is written only while this is
	/// true.
	/// </summary>
	public bool locationSpecified;
	/// <summary>
	/// Plain strings, each written as a name element inside a requiredAttributeList wrapper.
	/// </summary>
	public string [] requiredAttributeList;
	public ASTFeatureAttribute [] attributeList;
	public string label;
	public string address;
	public int featureSource;
	public bool pickupByGoingOffHook;
	public bool silentIfActive;
	public RingingState.TYPE ringState;
	public IdleState.TYPE idleState;
	public ReroutingState.TYPE reroutingState;
	public int delayedRinger;
	public int ringCount;
	public FeatureCallInfo [] callInfoList;



	/// <summary>
	/// Casting both sides to object makes the null tests plain reference checks; comparing them as
	/// ASTFeature would call this operator again and recurse. Two nulls are equal, one null is not,
	/// and otherwise Equals decides.
	/// </summary>
	public static bool operator == (ASTFeature lhs, ASTFeature rhs)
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

	/// <summary>
	/// Defined as the negation of == so the two operators always agree.
	/// </summary>
	public static bool operator != (ASTFeature lhs, ASTFeature rhs)
	{
		return !(lhs == rhs);
	}

    /// <summary>
    /// Returns false for null or any other type, then requires the XMLObject part to match, then
    /// compares fields in declaration order and stops at the first difference.
    /// </summary>
    public override bool Equals (object obj)
	{
		if (obj as ASTFeature  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		ASTFeature xmlObj = (ASTFeature )obj;
		if (this.fnu != xmlObj.fnu)
			return false;
		if (this.state != xmlObj.state)
			return false;
		if (this.type != xmlObj.type)
			return false;
		if (this.category != xmlObj.category)
			return false;
		if (this.createsSession != xmlObj.createsSession)
			return false;
		if (this.orderPriority != xmlObj.orderPriority)
			return false;
		if (this.location != xmlObj.location)
			return false;
		if (this.locationSpecified != xmlObj.locationSpecified)
			return false;
		// A null list never equals a non-null one, even an empty one, while two null lists are
		// equal.
		if (this.requiredAttributeList == null && xmlObj.requiredAttributeList != null ||
			this.requiredAttributeList != null && xmlObj.requiredAttributeList == null)
		{
			return false;
		}
		if (this.requiredAttributeList != null && xmlObj.requiredAttributeList != null)
		{
			if (this.requiredAttributeList.Length != xmlObj.requiredAttributeList.Length)
				return false;
			for (int i=0; i<this.requiredAttributeList.Length; ++i)
			{
				if (this.requiredAttributeList[i] != xmlObj.requiredAttributeList[i])
					return false;
			}
		}
		if (this.attributeList == null && xmlObj.attributeList != null ||
			this.attributeList != null && xmlObj.attributeList == null)
		{
			return false;
		}
		if (this.attributeList != null && xmlObj.attributeList != null)
		{
			if (this.attributeList.Length != xmlObj.attributeList.Length)
				return false;
			for (int i=0; i<this.attributeList.Length; ++i)
			{
				// Entries compare through ASTFeatureAttribute's overloaded ==, so distinct
				// instances with the same name and value count as equal, and two null entries
				// match.
				if (this.attributeList[i] != xmlObj.attributeList[i])
					return false;
			}
		}
		if (this.label != xmlObj.label)
			return false;
		if (this.address != xmlObj.address)
			return false;
		if (this.featureSource != xmlObj.featureSource)
			return false;
		if (this.pickupByGoingOffHook != xmlObj.pickupByGoingOffHook)
			return false;
		if (this.silentIfActive != xmlObj.silentIfActive)
			return false;
		if (this.ringState != xmlObj.ringState)
			return false;
		if (this.idleState != xmlObj.idleState)
			return false;
		if (this.reroutingState != xmlObj.reroutingState)
			return false;
		if (this.delayedRinger != xmlObj.delayedRinger)
			return false;
		if (this.ringCount != xmlObj.ringCount)
			return false;
		if (this.callInfoList == null && xmlObj.callInfoList != null ||
			this.callInfoList != null && xmlObj.callInfoList == null)
		{
			return false;
		}
		if (this.callInfoList != null && xmlObj.callInfoList != null)
		{
			if (this.callInfoList.Length != xmlObj.callInfoList.Length)
				return false;
			for (int i=0; i<this.callInfoList.Length; ++i)
			{
				// Same rule for call info: FeatureCallInfo's == compares the six strings, so
				// copies of the same call match.
				if (this.callInfoList[i] != xmlObj.callInfoList[i])
					return false;
			}
		}

		return true;
	}

    /// <summary>
    /// The hash comes from the base class only; none of the fields checked in Equals feed into it.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        // fnu, type, category, address and the numeric, bool and enum fields are written even when
        // null or zero; only state, label, location and the three lists can be left out.
        xmlWriter.WriteElementString("fnu", fnu);
        if (state != null) { 
            xmlWriter.WriteElementString("state", state);
        }
        xmlWriter.WriteElementString("type", type);
        xmlWriter.WriteElementString("category", category);
        WriteBoolElement(xmlWriter, "createsSession", this.createsSession);
        xmlWriter.WriteElementString("orderPriority", Convert.ToString(orderPriority));
        if (locationSpecified == true) { 
            xmlWriter.WriteElementString("location", Convert.ToString(location));
        }
        if (requiredAttributeList != null)
        {
            // One wrapper element holds one name element per entry; DeserializeProperties extracts
            // the wrapper's content first and then scans inside it.
            xmlWriter.WriteStartElement(null, "requiredAttributeList", null);
            foreach (string item in requiredAttributeList)
            {
                xmlWriter.WriteElementString("name", item);
            }
            xmlWriter.WriteEndElement();
        }
        if (attributeList != null)
        {
            xmlWriter.WriteStartElement(null, "attributeList", null);
            foreach (ASTFeatureAttribute item in attributeList)
            {
                // Null entries are skipped, so fewer attribute elements than array slots may be
                // written, and a later read gives back a shorter array.
                if (item == null)
                    continue;
                xmlWriter.WriteStartElement(null, "attribute", null);
                item.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }
        if (label != null) { 
            xmlWriter.WriteElementString("label", label);
        }
        xmlWriter.WriteElementString("address", address);
        xmlWriter.WriteElementString("featureSource", Convert.ToString(featureSource));
        WriteBoolElement(xmlWriter, "pickupByGoingOffHook", this.pickupByGoingOffHook);
        WriteBoolElement(xmlWriter, "silentIfActive", this.silentIfActive);
        // Enum fields go out as names through each state type's GetNameFromType and come back
        // through GetTypeFromName.
        xmlWriter.WriteElementString("ringState", RingingState.GetNameFromType(ringState));
        xmlWriter.WriteElementString("idleState", IdleState.GetNameFromType(idleState));
        xmlWriter.WriteElementString("reroutingState", ReroutingState.GetNameFromType(reroutingState));
        xmlWriter.WriteElementString("delayedRinger", Convert.ToString(delayedRinger));
        xmlWriter.WriteElementString("ringCount", Convert.ToString(ringCount));
        if (callInfoList != null)
        {
            xmlWriter.WriteStartElement(null, "callInfoList", null);
            foreach (FeatureCallInfo item in callInfoList)
            {
                if (item == null)
                    continue;
                // Entries go out as lowercase callinfo elements, the same name the reader scans
                // for.
                xmlWriter.WriteStartElement(null, "callinfo", null);
                item.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteEndElement();
        }
    }

    public override void DeserializeProperties(string sXML)
	{
		// iStart and tmpList are shared by all three list scans, which is why each scan resets
		// both before starting.
		string sValue = "";
		int iStart = 0;
		ArrayList tmpList = new ArrayList();
		bool blnRetValue = false;

        fnu = GetElement(sXML, "fnu");
        state = GetElement(sXML, "state");
        type = GetElement(sXML, "type");
        category = GetElement(sXML, "category");
        createsSession = GetElementAsBool(sXML, "createsSession");
        orderPriority = GetElementAsInt(sXML, "orderPriority");
        // This overload reports through blnRetValue whether a location value was found; that
        // result becomes locationSpecified and so decides whether the next serialize writes
        // location.
        location = GetElementAsInt(sXML, "location", ref blnRetValue);
		locationSpecified = blnRetValue;
        iStart = 0;
        tmpList.Clear();
        string sASTFeature_requiredAttributeList = GetElement(sXML, "requiredAttributeList");
        // Each call returns the next name element at or after iStart and advances iStart; an empty
        // result ends the loop, and that includes a name whose value reads back empty.
        sValue = GetElement(sASTFeature_requiredAttributeList, "name", ref iStart);
        while (sValue != "")
        {
            string tmp = sValue;
            tmpList.Add(tmp);
            sValue = GetElement(sASTFeature_requiredAttributeList, "name", ref iStart);
        }
        // The field is assigned only when something was read, so with no entries it keeps its
        // prior value, null on a fresh object. An empty wrapper therefore reads back as null
        // rather than as a zero-length array.
        if (tmpList.Count > 0)
        {
            requiredAttributeList = new string[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                requiredAttributeList[i] = (string)tmpList[i];
            }
        }
        iStart = 0;
        tmpList.Clear();
        // Only the attributeList wrapper's content is scanned, so attribute elements elsewhere in
        // the input are not picked up.
        string sASTFeature_attributeList = GetElement(sXML, "attributeList");
        sValue = GetElement(sASTFeature_attributeList, "attribute", ref iStart);
        while (sValue != "")
        {
            ASTFeatureAttribute tmp = new ASTFeatureAttribute();
            // Each attribute element's inner XML is handed to a new ASTFeatureAttribute, which
            // reads its own name and value.
            tmp.DeserializeProperties(sValue);
            tmpList.Add(tmp);
            sValue = GetElement(sASTFeature_attributeList, "attribute", ref iStart);
        }
        if (tmpList.Count > 0)
        {
            attributeList = new ASTFeatureAttribute[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                attributeList[i] = (ASTFeatureAttribute)tmpList[i];
            }
        }
        label = GetElement(sXML, "label");
        address = GetElement(sXML, "address");
        featureSource = GetElementAsInt(sXML, "featureSource");
        pickupByGoingOffHook = GetElementAsBool(sXML, "pickupByGoingOffHook");
        silentIfActive = GetElementAsBool(sXML, "silentIfActive");
        ringState = RingingState.GetTypeFromName(GetElement(sXML, "ringState"));
        idleState = IdleState.GetTypeFromName(GetElement(sXML, "idleState"));
        reroutingState = ReroutingState.GetTypeFromName(GetElement(sXML, "reroutingState"));
        delayedRinger = GetElementAsInt(sXML, "delayedRinger");
        ringCount = GetElementAsInt(sXML, "ringCount");
        iStart = 0;
        tmpList.Clear();
        // The call-info list works like the attribute list: extract the wrapper, then let a new
        // FeatureCallInfo parse each callinfo element.
        string sASTFeature_callInfoList = GetElement(sXML, "callInfoList");
        sValue = GetElement(sASTFeature_callInfoList, "callinfo", ref iStart);
        while (sValue != "")
        {
            FeatureCallInfo tmp = new FeatureCallInfo();
            tmp.DeserializeProperties(sValue);
            tmpList.Add(tmp);
            sValue = GetElement(sASTFeature_callInfoList, "callinfo", ref iStart);
        }
        if (tmpList.Count > 0)
        {
            callInfoList = new FeatureCallInfo[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                callInfoList[i] = (FeatureCallInfo)tmpList[i];
            }
        }
	}
}

    //Generated Code for ASTFeatureList.
/////////////////////////////////////////////////
public class ASTFeatureList : XMLObject
{
	public string state;
	/// <summary>
	/// Written as repeated feature elements with no wrapper around them.
	/// </summary>
	public ASTFeature [] feature;



	public static bool operator == (ASTFeatureList lhs, ASTFeatureList rhs)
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

	public static bool operator != (ASTFeatureList lhs, ASTFeatureList rhs)
	{
		return !(lhs == rhs);
	}

    public override bool Equals (object obj)
	{
		if (obj as ASTFeatureList  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		ASTFeatureList xmlObj = (ASTFeatureList )obj;
		if (this.state != xmlObj.state)
			return false;
		// Two null arrays are equal; a null and a non-null array never are. Otherwise the lengths
		// must match, and each index is compared through ASTFeature's ==.
		if (this.feature == null && xmlObj.feature != null ||
			this.feature != null && xmlObj.feature == null)
		{
			return false;
		}
		if (this.feature != null && xmlObj.feature != null)
		{
			if (this.feature.Length != xmlObj.feature.Length)
				return false;
			for (int i=0; i<this.feature.Length; ++i)
			{
				if (this.feature[i] != xmlObj.feature[i])
					return false;
			}
		}

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        // state is written first and even when null, then one feature element per non-null entry.
        xmlWriter.WriteElementString("state", state);
        if (feature != null)
        {
            foreach (ASTFeature item in feature)
            {
                if (item == null)
                    continue;
                xmlWriter.WriteStartElement(null, "feature", null);
                item.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
    }

    public override void DeserializeProperties(string sXML)
	{
		string sValue = "";
		int iStart = 0;
		ArrayList tmpList = new ArrayList();

        state = GetElement(sXML, "state");
        iStart = 0;
        tmpList.Clear();
        // Scans the whole input for feature elements, advancing iStart past each one; each is
        // parsed by a new ASTFeature, and the first empty result ends the loop.
        sValue = GetElement(sXML, "feature", ref iStart);
        while (sValue != "")
        {
            ASTFeature tmp = new ASTFeature();
            tmp.DeserializeProperties(sValue);
            tmpList.Add(tmp);
            sValue = GetElement(sXML, "feature", ref iStart);
        }
        // With no feature elements, feature keeps its previous value, null on a new object.
        if (tmpList.Count > 0)
        {
            feature = new ASTFeature[tmpList.Count];
            for (int i = 0; i < tmpList.Count; i++)
            {
                feature[i] = (ASTFeature)tmpList[i];
            }
        }
	}
}

    //Generated Code for LocalCallFwdInvocationEvent.
/////////////////////////////////////////////////
public class LocalCallFwdInvocationEvent : BaseMessage
{
	public string state;



	public static bool operator == (LocalCallFwdInvocationEvent lhs, LocalCallFwdInvocationEvent rhs)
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

	public static bool operator != (LocalCallFwdInvocationEvent lhs, LocalCallFwdInvocationEvent rhs)
	{
		return !(lhs == rhs);
	}

    /// <summary>
    /// Beyond BaseMessage's own comparison, only state is compared.
    /// </summary>
    public override bool Equals (object obj)
	{
		if (obj as LocalCallFwdInvocationEvent  == null)
			return false;

		if (! base.Equals(obj))
			return false;

		LocalCallFwdInvocationEvent xmlObj = (LocalCallFwdInvocationEvent )obj;
		if (this.state != xmlObj.state)
			return false;

		return true;
	}

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
        // state is written even when null and read back by name.
        xmlWriter.WriteElementString("state", state);
    }

    public override void DeserializeProperties(string sXML)
	{
        state = GetElement(sXML, "state");
	}
}
}
