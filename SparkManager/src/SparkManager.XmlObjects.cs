using System;
using System.Reflection.Emit;
using System.Runtime.Remoting;
using System.Xml;
using System.Collections; 
using System.Net.NetworkInformation;
using System.Xml.Serialization;





namespace SparkManager
{
/// <summary>
/// A name/value pair of strings. Two pairs are equal only when the base check passes and both
/// strings match exactly.
/// </summary>
public class Property : XMLObject {
		public System.String name;
		public System.String value;
		

		public static bool operator == (Property lhs, Property rhs)
		{
			// Both sides are cast to object so that the null tests compare references. Using == on
			// Property here would call this operator again and never return.
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (Property lhs, Property rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			// This uses the Property operator with a null right side, which answers without
			// calling Equals, so there is no recursion. It rejects null and any object that is not
			// a Property.
			if ((obj as Property) == null)
			{
				return false;
			}
			
			// The base class check runs before any field. A false there makes the records unequal
			// whatever their own fields hold.
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			Property peer = (Property) obj;

			
			// String inequality compares contents, not references, and is case-sensitive; null
			// matches only null.
			if (name != peer.name)
			{
				return false;
			}
			
			
			if (value != peer.value)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		/// <summary>
		/// Both elements are always written, whether or not the strings are null.
		/// </summary>
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("name", name);
		xmlWriter.WriteElementString("value", value);
		}
		
		public override void DeserializeProperties(string sXML)
		{
		
		name = GetElement(sXML, "name");
		value = GetElement(sXML, "value");
		}
}
/// <summary>
/// Describes a session on a line appearance shared from another owner. remoteUserExtension and
/// remoteUserContactId are optional in the XML; the other fields are always written.
/// </summary>
public class BridgedSessionInformation : XMLObject {
		public System.Int32 lineAppearanceId;
		public System.String lineAppearanceOwner;
		public System.Boolean incoming = false;
		public System.String connectionState;
		public System.String remoteAddress;
		public System.String remoteUserExtension;
		public System.String remoteUserName;
		public System.Int32 remoteUserContactId;
		public System.Boolean remoteUserContactIdSpecified;
		

		public static bool operator == (BridgedSessionInformation lhs, BridgedSessionInformation rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (BridgedSessionInformation lhs, BridgedSessionInformation rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as BridgedSessionInformation) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			BridgedSessionInformation peer = (BridgedSessionInformation) obj;

			
			if (lineAppearanceId != peer.lineAppearanceId)
			{
				return false;
			}
			
			
			if (lineAppearanceOwner != peer.lineAppearanceOwner)
			{
				return false;
			}
			
			
			if (incoming != peer.incoming)
			{
				return false;
			}
			
			
			if (connectionState != peer.connectionState)
			{
				return false;
			}
			
			
			if (remoteAddress != peer.remoteAddress)
			{
				return false;
			}
			
			
			if (remoteUserExtension != peer.remoteUserExtension)
			{
				return false;
			}
			
			
			if (remoteUserName != peer.remoteUserName)
			{
				return false;
			}
			
			
			if (remoteUserContactId != peer.remoteUserContactId)
			{
				return false;
			}
			
			
			if (remoteUserContactIdSpecified != peer.remoteUserContactIdSpecified)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("lineAppearanceId", System.Convert.ToString(lineAppearanceId));
		xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
		this.WriteBoolElement (xmlWriter, "incoming", incoming);
		xmlWriter.WriteElementString("connectionState", connectionState);
		xmlWriter.WriteElementString("remoteAddress", remoteAddress);
		// The extension is written only when non-null, so a missing element stands for null.
		if (remoteUserExtension != null)
		{
		xmlWriter.WriteElementString("remoteUserExtension", remoteUserExtension);
		}
		xmlWriter.WriteElementString("remoteUserName", remoteUserName);
		// The id is written only when its Specified flag is set, so its value alone never decides
		// whether the element appears.
		if (remoteUserContactIdSpecified) {
		xmlWriter.WriteElementString("remoteUserContactId", System.Convert.ToString(remoteUserContactId));
		}
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Boolean elementSpecified = false;
		
		lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");
		lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");
		incoming = GetElementAsBool(sXML, "incoming");
		connectionState = GetElement(sXML, "connectionState");
		remoteAddress = GetElement(sXML, "remoteAddress");
		remoteUserExtension = GetElement(sXML, "remoteUserExtension");
		remoteUserName = GetElement(sXML, "remoteUserName");
		// The Specified flag comes from the ref argument rather than from the value. A record
		// written without the element therefore reads back with the flag false, as it was written.
		remoteUserContactId = GetElementAsInt(sXML, "remoteUserContactId", ref elementSpecified);
		remoteUserContactIdSpecified = elementSpecified;
		}
}

/// <summary>
/// One call session. Optional properties go inside a propertyList wrapper, bridge details are
/// nested as one bridgeInformation element, and the contact id is optional through its Specified
/// flag.
/// </summary>
public class SessionInformation : XMLObject {
		public System.Int32 connectionId;
		public MediaType.TYPE mediaType;
		public System.String remoteAddress;
		public System.String remoteUserExtension;
		public System.String remoteUserName;
		public System.Int32 remoteUserContactId;
		public System.Boolean remoteUserContactIdSpecified;
		public Property[] propertyList;
		public BridgedSessionInformation bridgeInformation;
		public System.Boolean isConferenceSession = false;
		public System.String connectionState;
		

		public static bool operator == (SessionInformation lhs, SessionInformation rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (SessionInformation lhs, SessionInformation rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as SessionInformation) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			SessionInformation peer = (SessionInformation) obj;

			
			if (connectionId != peer.connectionId)
			{
				return false;
			}
			
			
			if (mediaType != peer.mediaType)
			{
				return false;
			}
			
			
			if (remoteAddress != peer.remoteAddress)
			{
				return false;
			}
			
			
			if (remoteUserExtension != peer.remoteUserExtension)
			{
				return false;
			}
			
			
			if (remoteUserName != peer.remoteUserName)
			{
				return false;
			}
			
			
			// The raw id is compared even when remoteUserContactIdSpecified is false. Two records
			// that both leave it unspecified but hold different ids are unequal, although they
			// write the same XML.
			if (remoteUserContactId != peer.remoteUserContactId)
			{
				return false;
			}
			
			
			if (remoteUserContactIdSpecified != peer.remoteUserContactIdSpecified)
			{
				return false;
			}
			
			
			// Null and an empty array are distinct here, so null against new Property[0] is
			// unequal. Elements are compared pairwise through Property's operator, in order, so
			// the same entries in another order are unequal.
			if ((propertyList == null) && (peer.propertyList != null))
			{
				return false;
			}
			else if ((propertyList != null) && (peer.propertyList == null))
			{
				return false;
			}
			else
			{
				if (propertyList != null)
				{
					if (propertyList.Length != peer.propertyList.Length)
					{
						return false;
					}
					else
					{
						for (int i = 0; i < propertyList.Length; i++)
						{
							if (propertyList[i] != peer.propertyList[i])
							{
								return false;
							}
						}
					}
				}
				
			}
			
			
			// This goes through BridgedSessionInformation's operator: both null counts as equal,
			// one null as unequal, and otherwise its Equals decides.
			if (bridgeInformation != peer.bridgeInformation)
			{
				return false;
			}
			
			
			if (isConferenceSession != peer.isConferenceSession)
			{
				return false;
			}
			
			
			if (connectionState != peer.connectionState)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("connectionId", System.Convert.ToString(connectionId));
		// The enum is written as the name from MediaType.GetNameFromType and read back through
		// GetTypeFromName, so the two must stay inverse for a record to survive a round trip.
		xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
		xmlWriter.WriteElementString("remoteAddress", remoteAddress);
		if (remoteUserExtension != null)
		{
		xmlWriter.WriteElementString("remoteUserExtension", remoteUserExtension);
		}
		xmlWriter.WriteElementString("remoteUserName", remoteUserName);
		if (remoteUserContactIdSpecified) {
		xmlWriter.WriteElementString("remoteUserContactId", System.Convert.ToString(remoteUserContactId));
		}
		if (propertyList != null)
		{
		// The wrapper is written even for an empty array, so an empty propertyList element stands
		// for zero entries.
		xmlWriter.WriteStartElement(null, "propertyList", null);
		foreach (Property property in propertyList)
		{
		// Null entries are skipped when writing. An array of 3 with one null entry reads back as 2
		// entries, which no longer compares equal to the original.
		if (property == null){
		continue;
		}
		xmlWriter.WriteStartElement(null, "property", null);
		property.SerializeProperties(xmlWriter);
		xmlWriter.WriteEndElement();
		}
		xmlWriter.WriteEndElement(); // propertyList
		}
		if (bridgeInformation != null)
		{
		xmlWriter.WriteStartElement(null, "bridgeInformation", null);
		bridgeInformation.SerializeProperties(xmlWriter);
		xmlWriter.WriteEndElement();
		}
		this.WriteBoolElement (xmlWriter, "isConferenceSession", isConferenceSession);
		xmlWriter.WriteElementString("connectionState", connectionState);
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Int32 subElementsListIndex;
		String subElement = "" ;
		ArrayList subElementsList = new ArrayList() ;
		Boolean elementSpecified = false;
		
		connectionId = GetElementAsInt(sXML, "connectionId");
		mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
		remoteAddress = GetElement(sXML, "remoteAddress");
		string sessionOnlyXML = WithoutNestedElement(sXML, "bridgeInformation");
		remoteUserExtension = GetElement(sessionOnlyXML, "remoteUserExtension");
		remoteUserName = GetElement(sXML, "remoteUserName");
		remoteUserContactId = GetElementAsInt(sXML, "remoteUserContactId", ref elementSpecified);
		remoteUserContactIdSpecified = elementSpecified;
		subElementsListIndex = 0 ;
		subElementsList.Clear();
		
		// Property elements are searched only inside the propertyList wrapper, matching the
		// writer, which nests every property under it.
		string tempTopLevel = GetElement(sXML, "propertyList");
		
		subElement = GetElement(tempTopLevel, "property", ref subElementsListIndex);
		
		// The scan relies on each GetElement call moving subElementsListIndex past the element it
		// returned. It stops at the first empty string, so the loop ends only when a call yields
		// "".
		while(subElement != "" )
		{
		Property temp = new Property();
		temp.DeserializeProperties(subElement);
		subElementsList.Add(  temp );
		subElement = GetElement(tempTopLevel, "property", ref  subElementsListIndex);
		}
		
		// When no property element is found, propertyList is not assigned and keeps whatever it
		// held before this call. For example, an empty array writes an empty propertyList wrapper;
		// a fresh instance reading it keeps null, and Equals treats null and a zero-length array
		// as different.
		if (subElementsList.Count > 0)
		{
		propertyList = new Property [ subElementsList.Count ] ;
		for (int i = 0; i < subElementsList.Count; i++)
		{
		propertyList[i] = (Property) subElementsList[i]  ;

		}
		
		}
		string bridgeInformationSubData = GetElement(sXML, "bridgeInformation");
		// bridgeInformation is replaced only when the element has content. Otherwise the field
		// keeps whatever it held before this call.
		if ("" != bridgeInformationSubData )
		{
		bridgeInformation = new BridgedSessionInformation();
		bridgeInformation.DeserializeProperties( bridgeInformationSubData ) ;
		}
		isConferenceSession = GetElementAsBool(sXML, "isConferenceSession");
		connectionState = GetElement(sessionOnlyXML, "connectionState");
		}
		
		private static string WithoutNestedElement(string sXML, string elementName)
		{
		int start = sXML.IndexOf("<" + elementName + ">", StringComparison.Ordinal);
		if (start < 0)
		{
		return sXML;
		}
		string endTag = "</" + elementName + ">";
		int end = sXML.IndexOf(endTag, start, StringComparison.Ordinal);
		if (end < 0)
		{
		return sXML;
		}
		return sXML.Remove(start, end + endTag.Length - start);
		}
}

/// <summary>
/// An instant-message filter on one user name. The message limit is optional and appears in the XML
/// only when mostRecentMessagesLimitSpecified is set.
/// </summary>
public class IMFilterByUserName : XMLObject {
		public System.String userName;
		public System.Int32 mostRecentMessagesLimit;
		public System.Boolean mostRecentMessagesLimitSpecified;
		

		public static bool operator == (IMFilterByUserName lhs, IMFilterByUserName rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (IMFilterByUserName lhs, IMFilterByUserName rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as IMFilterByUserName) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			IMFilterByUserName peer = (IMFilterByUserName) obj;

			
			if (userName != peer.userName)
			{
				return false;
			}
			
			
			if (mostRecentMessagesLimit != peer.mostRecentMessagesLimit)
			{
				return false;
			}
			
			
			if (mostRecentMessagesLimitSpecified != peer.mostRecentMessagesLimitSpecified)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("userName", userName);
		if (mostRecentMessagesLimitSpecified) {
		xmlWriter.WriteElementString("mostRecentMessagesLimit", System.Convert.ToString(mostRecentMessagesLimit));
		}
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Boolean elementSpecified = false;
		
		userName = GetElement(sXML, "userName");
		// The Specified flag records whether the limit element was present, so a missing limit and
		// a limit of 0 stay distinct.
		mostRecentMessagesLimit = GetElementAsInt(sXML, "mostRecentMessagesLimit", ref elementSpecified);
		mostRecentMessagesLimitSpecified = elementSpecified;
		}
}

/// <summary>
/// One field name and value within a directory search result; both are always written.
/// </summary>
public class SearchResultAttribute : XMLObject {
		public System.String fieldName;
		public System.String fieldValue;
		

		public static bool operator == (SearchResultAttribute lhs, SearchResultAttribute rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (SearchResultAttribute lhs, SearchResultAttribute rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as SearchResultAttribute) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			SearchResultAttribute peer = (SearchResultAttribute) obj;

			
			if (fieldName != peer.fieldName)
			{
				return false;
			}
			
			
			if (fieldValue != peer.fieldValue)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("fieldName", fieldName);
		xmlWriter.WriteElementString("fieldValue", fieldValue);
		}
		
		public override void DeserializeProperties(string sXML)
		{
		
		fieldName = GetElement(sXML, "fieldName");
		fieldValue = GetElement(sXML, "fieldValue");
		}
}

/// <summary>
/// One directory search result: a name followed by zero or more attribute elements, each holding a
/// field name and value.
/// </summary>
public class SearchResultEntry : XMLObject {
		public System.String name;
		public SearchResultAttribute[] attribute;
		

		public static bool operator == (SearchResultEntry lhs, SearchResultEntry rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (SearchResultEntry lhs, SearchResultEntry rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as SearchResultEntry) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			SearchResultEntry peer = (SearchResultEntry) obj;

			
			if (name != peer.name)
			{
				return false;
			}
			
			
			if ((attribute == null) && (peer.attribute != null))
			{
				return false;
			}
			else if ((attribute != null) && (peer.attribute == null))
			{
				return false;
			}
			else
			{
				if (attribute != null)
				{
					if (attribute.Length != peer.attribute.Length)
					{
						return false;
					}
					else
					{
						for (int i = 0; i < attribute.Length; i++)
						{
							// Attributes are compared pairwise and in order through
							// SearchResultAttribute's operator.
							if (attribute[i] != peer.attribute[i])
							{
								return false;
							}
						}
					}
				}
				
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("name", name);
		if (attribute != null)
		{
		foreach (SearchResultAttribute searchresultattribute in attribute)
		{
		if (searchresultattribute == null){
		continue;
		}
		xmlWriter.WriteStartElement(null, "attribute", null);
		searchresultattribute.SerializeProperties(xmlWriter);
		xmlWriter.WriteEndElement();
		}
		}
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Int32 subElementsListIndex;
		String subElement = "" ;
		ArrayList subElementsList = new ArrayList() ;
		
		
		name = GetElement(sXML, "name");
		subElementsListIndex = 0 ;
		subElementsList.Clear();
		
		
		// Unlike propertyList, attribute elements have no wrapper. They are searched directly in
		// sXML, one element per entry.
		subElement = GetElement(sXML, "attribute", ref subElementsListIndex);
		
		while(subElement != "" )
		{
		SearchResultAttribute temp = new SearchResultAttribute();
		temp.DeserializeProperties(subElement);
		subElementsList.Add(  temp );
		subElement = GetElement(sXML, "attribute", ref  subElementsListIndex);
		}
		
		if (subElementsList.Count > 0)
		{
		// attribute is assigned only when at least one entry was found; with none it keeps its
		// prior value.
		attribute = new SearchResultAttribute [ subElementsList.Count ] ;
		for (int i = 0; i < subElementsList.Count; i++)
		{
		attribute[i] = (SearchResultAttribute) subElementsList[i]  ;

		}
		
		}
		}
}

/// <summary>
/// Results from one directory. directoryName is optional, and each entry is written as its own data
/// element.
/// </summary>
public class SearchResultEntries : XMLObject {
		public System.String directoryType;
		public System.String directoryName;
		public SearchResultEntry[] data;
		

		public static bool operator == (SearchResultEntries lhs, SearchResultEntries rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (SearchResultEntries lhs, SearchResultEntries rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as SearchResultEntries) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			SearchResultEntries peer = (SearchResultEntries) obj;

			
			if (directoryType != peer.directoryType)
			{
				return false;
			}
			
			
			if (directoryName != peer.directoryName)
			{
				return false;
			}
			
			
			if ((data == null) && (peer.data != null))
			{
				return false;
			}
			else if ((data != null) && (peer.data == null))
			{
				return false;
			}
			else
			{
				if (data != null)
				{
					if (data.Length != peer.data.Length)
					{
						return false;
					}
					else
					{
						for (int i = 0; i < data.Length; i++)
						{
							// Entries are compared pairwise through SearchResultEntry's operator,
							// which reaches down into each entry's attribute array.
							if (data[i] != peer.data[i])
							{
								return false;
							}
						}
					}
				}
				
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("directoryType", directoryType);
		// directoryName is written only when non-null, while directoryType is always written.
		if (directoryName != null)
		{
		xmlWriter.WriteElementString("directoryName", directoryName);
		}
		if (data != null)
		{
		foreach (SearchResultEntry searchresultentry in data)
		{
		if (searchresultentry == null){
		continue;
		}
		xmlWriter.WriteStartElement(null, "data", null);
		searchresultentry.SerializeProperties(xmlWriter);
		xmlWriter.WriteEndElement();
		}
		}
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Int32 subElementsListIndex;
		String subElement = "" ;
		ArrayList subElementsList = new ArrayList() ;
		
		
		directoryType = GetElement(sXML, "directoryType");
		directoryName = GetElement(sXML, "directoryName");
		subElementsListIndex = 0 ;
		subElementsList.Clear();
		
		
		// Each search result entry is its own data element with no wrapper, so the scan runs over
		// the whole of sXML.
		subElement = GetElement(sXML, "data", ref subElementsListIndex);
		
		while(subElement != "" )
		{
		SearchResultEntry temp = new SearchResultEntry();
		temp.DeserializeProperties(subElement);
		subElementsList.Add(  temp );
		subElement = GetElement(sXML, "data", ref  subElementsListIndex);
		}
		
		if (subElementsList.Count > 0)
		{
		// data is assigned only when at least one entry was read; otherwise it keeps its prior
		// value.
		data = new SearchResultEntry [ subElementsList.Count ] ;
		for (int i = 0; i < subElementsList.Count; i++)
		{
		data[i] = (SearchResultEntry) subElementsList[i]  ;

		}
		
		}
		}
}
/// <summary>
/// An LDAP name with a list of attribute strings, one attribute element per string.
/// </summary>
public class LdapAttributeData : XMLObject {
		public System.String ldapName;
		public System.String[] attribute;
		

		public static bool operator == (LdapAttributeData lhs, LdapAttributeData rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (LdapAttributeData lhs, LdapAttributeData rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as LdapAttributeData) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			LdapAttributeData peer = (LdapAttributeData) obj;

			
			if (ldapName != peer.ldapName)
			{
				return false;
			}
			
			
			if ((attribute == null) && (peer.attribute != null))
			{
				return false;
			}
			else if ((attribute != null) && (peer.attribute == null))
			{
				return false;
			}
			else
			{
				if (attribute != null)
				{
					if (attribute.Length != peer.attribute.Length)
					{
						return false;
					}
					else
					{
						for (int i = 0; i < attribute.Length; i++)
						{
							// String inequality compares contents ordinally, so a difference in
							// case makes the arrays unequal; a null entry matches only null.
							if (attribute[i] != peer.attribute[i])
							{
								return false;
							}
						}
					}
				}
				
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("ldapName", ldapName);
		if (attribute != null)
		{
		// Unlike the object arrays in this file, null strings here are not skipped. Every array
		// slot leads to its own attribute element.
		foreach (string val in attribute)
		{
		xmlWriter.WriteElementString("attribute", val);
		}
		}
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Int32 subElementsListIndex;
		String subElement = "" ;
		ArrayList subElementsList = new ArrayList() ;
		
		
		ldapName = GetElement(sXML, "ldapName");
		subElementsListIndex = 0 ;
		subElementsList.Clear();
		
		
		subElement = GetElement(sXML, "attribute", ref subElementsListIndex);
		
		// Entries are kept as the raw element text. The ArrayList is then copied into a typed
		// string array of the same count.
		while(subElement != "" )
		{
		string temp = subElement;
		subElementsList.Add(  temp );
		subElement = GetElement(sXML, "attribute", ref  subElementsListIndex);
		}
		
		if (subElementsList.Count > 0)
		{
		// attribute is assigned only when at least one entry was read, so with none it keeps its
		// prior value.
		attribute = new string [ subElementsList.Count ] ;
		for (int i = 0; i < subElementsList.Count; i++)
		{
		attribute[i] = (string) subElementsList[i]  ;

		}
		
		}
		}
}

/// <summary>
/// A module name and version string. Both are always written and compared by exact string content.
/// </summary>
public class ModuleInformation : XMLObject {
		public System.String name;
		public System.String version;
		

		public static bool operator == (ModuleInformation lhs, ModuleInformation rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (ModuleInformation lhs, ModuleInformation rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as ModuleInformation) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			ModuleInformation peer = (ModuleInformation) obj;

			
			if (name != peer.name)
			{
				return false;
			}
			
			
			if (version != peer.version)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("name", name);
		xmlWriter.WriteElementString("version", version);
		}
		
		public override void DeserializeProperties(string sXML)
		{
		
		name = GetElement(sXML, "name");
		version = GetElement(sXML, "version");
		}
}

/// <summary>
/// A line appearance. id and location are always written; owner and label are written only when
/// non-null.
/// </summary>
public class LineAppearance : XMLObject {
		public System.Int32 id;
		public System.String owner;
		public System.String label;
		public System.Int32 location;
		

		public static bool operator == (LineAppearance lhs, LineAppearance rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (LineAppearance lhs, LineAppearance rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as LineAppearance) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			LineAppearance peer = (LineAppearance) obj;

			
			if (id != peer.id)
			{
				return false;
			}
			
			
			if (owner != peer.owner)
			{
				return false;
			}
			
			
			if (label != peer.label)
			{
				return false;
			}
			
			
			if (location != peer.location)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		xmlWriter.WriteElementString("id", System.Convert.ToString(id));
		if (owner != null)
		{
		xmlWriter.WriteElementString("owner", owner);
		}
		if (label != null)
		{
		xmlWriter.WriteElementString("label", label);
		}
		xmlWriter.WriteElementString("location", System.Convert.ToString(location));
		}
		
		public override void DeserializeProperties(string sXML)
		{
		
		id = GetElementAsInt(sXML, "id");
		owner = GetElement(sXML, "owner");
		label = GetElement(sXML, "label");
		location = GetElementAsInt(sXML, "location");
		}
}

/// <summary>
/// Ringer settings for one address and button number. The pattern and mode are written as names,
/// and every field is always present in the XML.
/// </summary>
public class RingerOnOffData : XMLObject {
		public RingerPattern.TYPE ringPattern;
		public RingerMode.TYPE ringMode;
		public System.String address;
		public System.Int32 buttonNumber;
		

		public static bool operator == (RingerOnOffData lhs, RingerOnOffData rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (RingerOnOffData lhs, RingerOnOffData rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as RingerOnOffData) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			RingerOnOffData peer = (RingerOnOffData) obj;

			
			if (ringPattern != peer.ringPattern)
			{
				return false;
			}
			
			
			if (ringMode != peer.ringMode)
			{
				return false;
			}
			
			
			if (address != peer.address)
			{
				return false;
			}
			
			
			if (buttonNumber != peer.buttonNumber)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		// Both enums travel as names. GetNameFromType and GetTypeFromName on each type must map
		// back to the same value.
		xmlWriter.WriteElementString("ringPattern", RingerPattern.GetNameFromType(ringPattern));
		xmlWriter.WriteElementString("ringMode", RingerMode.GetNameFromType(ringMode));
		xmlWriter.WriteElementString("address", address);
		xmlWriter.WriteElementString("buttonNumber", System.Convert.ToString(buttonNumber));
		}
		
		public override void DeserializeProperties(string sXML)
		{
		
		ringPattern = RingerPattern.GetTypeFromName(GetElement(sXML, "ringPattern"));
		ringMode = RingerMode.GetTypeFromName(GetElement(sXML, "ringMode"));
		address = GetElement(sXML, "address");
		buttonNumber = GetElementAsInt(sXML, "buttonNumber");
		}
}

/// <summary>
/// A feature button. Most fields are optional: value fields use a Specified flag and strings are
/// omitted when null. FNUData is written as parameter elements inside an FNUData wrapper.
/// </summary>
public class ASTFeatureButton : XMLObject {
		public ASTFeatureButtonType.TYPE type;
		public System.String FNUType;
		public System.Int32 lineID;
		public System.Boolean lineIDSpecified;
		public System.Int32 location;
		public System.Boolean locationSpecified;
		public System.String address;
		public System.String label;
		public System.String defLabel;
		public System.Boolean pickupByGoingOffHook;
		public System.Boolean pickupByGoingOffHookSpecified;
		public System.Boolean silentIfActive;
		public System.Boolean silentIfActiveSpecified;
		public System.String[] FNUData;
		public System.Boolean isDefaultLabel = true;
		

		public static bool operator == (ASTFeatureButton lhs, ASTFeatureButton rhs)
		{
			if ((((object) lhs) == null) && (((object) rhs) == null))
			{
				return true;
			}
			else if ((((object) lhs) == null) || (((object) rhs) == null))
			{
				return false;
			}
			else
			{
				return lhs.Equals(rhs);
			}
		}

		
		///<summary>
		///		Checks for inequality of the provided objects.
		///</summary>
		///<param name="lhs">
		///		The left hand side of the expression.
		///</param>
		///<param name="rhs">
		///		The right hand side of the expression.
		///</param>
		///<returns>
		///		True if the objects are not equal.
		///</returns>
		public static bool operator != (ASTFeatureButton lhs, ASTFeatureButton rhs)
		{
			return !(lhs == rhs);
		}

		///<summary>
		///		Checks to see if a given object is the same as this one.
		///</summary>
		///<param name="obj">
		///		The object to compare.
		///</param>
		///<returns>
		///		True if the given object is the same as this one.
		///</returns>
		public override bool Equals(Object obj)
		{
			if ((obj as ASTFeatureButton) == null)
			{
				return false;
			}
			
			if (!(base.Equals(obj)))
			{
				return false;
			}
			
			ASTFeatureButton peer = (ASTFeatureButton) obj;

			
			if (type != peer.type)
			{
				return false;
			}
			
			
			if (FNUType != peer.FNUType)
			{
				return false;
			}
			
			
			if (lineID != peer.lineID)
			{
				return false;
			}
			
			
			if (lineIDSpecified != peer.lineIDSpecified)
			{
				return false;
			}
			
			
			if (location != peer.location)
			{
				return false;
			}
			
			
			if (locationSpecified != peer.locationSpecified)
			{
				return false;
			}
			
			
			if (address != peer.address)
			{
				return false;
			}
			
			
			if (label != peer.label)
			{
				return false;
			}
			
			
			if (defLabel != peer.defLabel)
			{
				return false;
			}
			
			
			if (pickupByGoingOffHook != peer.pickupByGoingOffHook)
			{
				return false;
			}
			
			
			if (pickupByGoingOffHookSpecified != peer.pickupByGoingOffHookSpecified)
			{
				return false;
			}
			
			
			if (silentIfActive != peer.silentIfActive)
			{
				return false;
			}
			
			
			if (silentIfActiveSpecified != peer.silentIfActiveSpecified)
			{
				return false;
			}
			
			
			if ((FNUData == null) && (peer.FNUData != null))
			{
				return false;
			}
			else if ((FNUData != null) && (peer.FNUData == null))
			{
				return false;
			}
			else
			{
				if (FNUData != null)
				{
					if (FNUData.Length != peer.FNUData.Length)
					{
						return false;
					}
					else
					{
						for (int i = 0; i < FNUData.Length; i++)
						{
							// Parameters are compared in order by string content, so the same
							// values in another order are unequal.
							if (FNUData[i] != peer.FNUData[i])
							{
								return false;
							}
						}
					}
				}
				
			}
			
			
			if (isDefaultLabel != peer.isDefaultLabel)
			{
				return false;
			}
			
			
			return true ;
			}

		/// <summary>
		///		GetHashCode override.
		///		This override is defined to satisfy the warning in compilation stating that the Equals
		///		was improperly overridden.
		/// </summary>
		/// <returns>
		///		Returns the base class hash code.
		/// </returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
		
		// type is always written as a name, and the read side turns it back through
		// ASTFeatureButtonType.GetTypeFromName.
		xmlWriter.WriteElementString("type", ASTFeatureButtonType.GetNameFromType(type));
		if (FNUType != null)
		{
		xmlWriter.WriteElementString("FNUType", FNUType);
		}
		// lineID and location are written only when their Specified flags are set; their values
		// are still compared in Equals either way.
		if (lineIDSpecified) {
		xmlWriter.WriteElementString("lineID", System.Convert.ToString(lineID));
		}
		if (locationSpecified) {
		xmlWriter.WriteElementString("location", System.Convert.ToString(location));
		}
		if (address != null)
		{
		xmlWriter.WriteElementString("address", address);
		}
		if (label != null)
		{
		xmlWriter.WriteElementString("label", label);
		}
		if (defLabel != null)
		{
		xmlWriter.WriteElementString("defLabel", defLabel);
		}
		// The two booleans are written only when their Specified flags are set, so false and
		// absent stay distinct.
		if (pickupByGoingOffHookSpecified) {
		this.WriteBoolElement (xmlWriter, "pickupByGoingOffHook", pickupByGoingOffHook);
		}
		if (silentIfActiveSpecified) {
		this.WriteBoolElement (xmlWriter, "silentIfActive", silentIfActive);
		}
		if (FNUData != null)
		{
		xmlWriter.WriteStartElement(null, "FNUData", null);
		foreach (string val in FNUData)
		{
		xmlWriter.WriteElementString("parameter", val);
		}
		xmlWriter.WriteEndElement(); // FNUData
		}
		// isDefaultLabel is always written, unlike the optional booleans above it.
		this.WriteBoolElement (xmlWriter, "isDefaultLabel", isDefaultLabel);
		}
		
		public override void DeserializeProperties(string sXML)
		{
		Int32 subElementsListIndex;
		String subElement = "" ;
		ArrayList subElementsList = new ArrayList() ;
		Boolean elementSpecified = false;
		
		type = ASTFeatureButtonType.GetTypeFromName(GetElement(sXML, "type"));
		FNUType = GetElement(sXML, "FNUType");
		// One flag variable is shared by four optional fields. Each Specified field is copied
		// right after its own call, before the next call overwrites the flag.
		lineID = GetElementAsInt(sXML, "lineID", ref elementSpecified);
		lineIDSpecified = elementSpecified;
		location = GetElementAsInt(sXML, "location", ref elementSpecified);
		locationSpecified = elementSpecified;
		address = GetElement(sXML, "address");
		label = GetElement(sXML, "label");
		defLabel = GetElement(sXML, "defLabel");
		pickupByGoingOffHook = GetElementAsBool(sXML, "pickupByGoingOffHook", ref elementSpecified);
		pickupByGoingOffHookSpecified = elementSpecified;
		silentIfActive = GetElementAsBool(sXML, "silentIfActive", ref elementSpecified);
		silentIfActiveSpecified = elementSpecified;
		subElementsListIndex = 0 ;
		subElementsList.Clear();
		
		// FNUData entries are looked up only inside the FNUData wrapper, as parameter children,
		// which mirrors the writer.
		string tempTopLevel = GetElement(sXML, "FNUData");
		
		Int32 previousIndex = subElementsListIndex;
		subElement = GetElement(tempTopLevel, "parameter", ref subElementsListIndex);
		
		// An empty or null parameter reads back as an empty string and does not end the scan;
		// it ends once no further parameter element moves subElementsListIndex.
		while(subElementsListIndex != previousIndex )
		{
		string temp = subElement;
		subElementsList.Add(  temp );
		previousIndex = subElementsListIndex;
		subElement = GetElement(tempTopLevel, "parameter", ref  subElementsListIndex);
		}
		
		if (subElementsList.Count > 0)
		{
		FNUData = new string [ subElementsList.Count ] ;
		for (int i = 0; i < subElementsList.Count; i++)
		{
		FNUData[i] = (string) subElementsList[i]  ;

		}
		
		}
		// The default of true holds only for records built in code. Reading always overwrites it
		// with whatever GetElementAsBool returns for this element.
		isDefaultLabel = GetElementAsBool(sXML, "isDefaultLabel");
		}
}
}
