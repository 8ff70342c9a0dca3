/*
 * Defines request, response and settings types that turn their public fields into XML child
 * elements and read them back from an XML string. Request and settings classes override
 * SerializeProperties, which writes one element per field through a caller-supplied XmlTextWriter,
 * and DeserializeProperties, which fills each field by element name through base-class helpers
 * such as GetElement, GetElementAsBool and GetElementAsInt. The response classes here declare no
 * fields, so their content comes only from their base type. Every class defines == and != that
 * treat two nulls as equal and otherwise defer to Equals, which needs a compatible type, agreement
 * from base.Equals and field-by-field equality; GetHashCode comes wholly from the base.
 * AlertSettings nests UserAlert objects, and two settings types pair optional booleans with
 * Specified flags that decide whether those elements are written at all.
 */
using System;
using System.Xml;

namespace SparkManager
{
    //##section generated=true

    public class RemoveUserAddressResponse : BaseResponse
    {

        #region auto generated

        /// <summary>
        /// Both operands are cast to object so the null tests compare references instead of calling
        /// this operator again. Two nulls give true, exactly one null gives false, and two
        /// instances fall through to Equals, so null == instance is false without touching any
        /// member.
        /// </summary>
        public static bool operator == (RemoveUserAddressResponse lhs, RemoveUserAddressResponse rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		/// <summary>
		/// Defined as the negation of ==, so null handling matches it exactly: two nulls are not
		/// unequal, and one null against an instance is unequal.
		/// </summary>
		public static bool operator != (RemoveUserAddressResponse lhs, RemoveUserAddressResponse rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// The `as` cast yields null for a null argument or an unrelated type, and comparing that
        /// result with null goes through the overloaded ==, whose object casts keep it from
        /// recursing. Instances of derived classes pass the cast. No fields are declared here, so
        /// once the type check passes the result is whatever base.Equals decides.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as RemoveUserAddressResponse) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				RemoveUserAddressResponse other =  (RemoveUserAddressResponse)obj;
 return true;
}
		}
		
        /// <summary>
        /// The hash comes entirely from the base class; nothing declared in this class is mixed in.
        /// </summary>
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class AddUserAddressToDeviceRequest : BaseRequest
    {
		
		/// <summary>
		/// Both ids are plain strings. They are compared by value in Equals and written under
		/// elements of the same names.
		/// </summary>
		public System.String addressId;
		public System.String deviceId;

        #region auto generated

        public static bool operator == (AddUserAddressToDeviceRequest lhs, AddUserAddressToDeviceRequest rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (AddUserAddressToDeviceRequest lhs, AddUserAddressToDeviceRequest rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Like the other Equals overrides in this file: type check, then base.Equals, then each
        /// field in declaration order, returning false at the first mismatch. String != compares
        /// contents, so two separately built requests with the same ids are equal, and a null field
        /// equals only another null field.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as AddUserAddressToDeviceRequest) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				AddUserAddressToDeviceRequest other =  (AddUserAddressToDeviceRequest)obj;
                  if (addressId != other.addressId) return false;
                  if (deviceId != other.deviceId) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Writes only the two child elements, addressId before deviceId. Any enclosing element is
		/// left to the caller, as AlertSettings does when it wraps each UserAlert. Null strings are
		/// passed straight to WriteElementString with no null check.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			xmlWriter.WriteElementString("addressId", addressId);
			xmlWriter.WriteElementString("deviceId", deviceId);
		}
		
		/// <summary>
		/// Each field is looked up by its own element name, so the two reads do not depend on each
		/// other. Both fields are overwritten even if they already held values.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			addressId =  GetElement(sXML, "addressId");
			deviceId =  GetElement(sXML, "deviceId");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class AddUserAddressToDeviceResponse : BaseResponse
    {

        #region auto generated

        /// <summary>
        /// Same null-safe pattern as the other operators: a reference test first, then Equals.
        /// </summary>
        public static bool operator == (AddUserAddressToDeviceResponse lhs, AddUserAddressToDeviceResponse rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (AddUserAddressToDeviceResponse lhs, AddUserAddressToDeviceResponse rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// No fields, so equality reduces to the type check plus base.Equals.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as AddUserAddressToDeviceResponse) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				AddUserAddressToDeviceResponse other =  (AddUserAddressToDeviceResponse)obj;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class AddDeviceForUserModeRequest : BaseRequest
    {
		
		/// <summary>
		/// Six string fields, each written and read under an element of the same name.
		/// modeRowVersion is carried as opaque text; nothing here parses or compares it beyond
		/// string equality.
		/// </summary>
		public System.String modeId;
		public System.String modeRowVersion;
		public System.String description;
		public System.String label;
		public System.String type;
		public System.String state;

        #region auto generated

        public static bool operator == (AddDeviceForUserModeRequest lhs, AddDeviceForUserModeRequest rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (AddDeviceForUserModeRequest lhs, AddDeviceForUserModeRequest rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// All six strings are compared by value in declaration order. Any difference, including
        /// null against an empty string, makes the requests unequal.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as AddDeviceForUserModeRequest) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				AddDeviceForUserModeRequest other =  (AddDeviceForUserModeRequest)obj;
                  if (modeId != other.modeId) return false;
                  if (modeRowVersion != other.modeRowVersion) return false;
                  if (description != other.description) return false;
                  if (label != other.label) return false;
                  if (type != other.type) return false;
                  if (state != other.state) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Elements are written in declaration order, modeId first and state last, and none of them
		/// is skipped when its field is null.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			xmlWriter.WriteElementString("modeId", modeId);
			xmlWriter.WriteElementString("modeRowVersion", modeRowVersion);
			xmlWriter.WriteElementString("description", description);
			xmlWriter.WriteElementString("label", label);
			xmlWriter.WriteElementString("type", type);
			xmlWriter.WriteElementString("state", state);
		}
		
		/// <summary>
		/// Every field is reassigned from the element with the matching name. No field keeps a
		/// value it held before the call.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			modeId =  GetElement(sXML, "modeId");
			modeRowVersion =  GetElement(sXML, "modeRowVersion");
			description =  GetElement(sXML, "description");
			label =  GetElement(sXML, "label");
			type =  GetElement(sXML, "type");
			state =  GetElement(sXML, "state");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class AddDeviceForUserModeResponse : BaseResponse
    {

        #region auto generated

        /// <summary>
        /// Same reference-then-Equals pattern as the other response operators.
        /// </summary>
        public static bool operator == (AddDeviceForUserModeResponse lhs, AddDeviceForUserModeResponse rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (AddDeviceForUserModeResponse lhs, AddDeviceForUserModeResponse rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Equality rests only on the type check and base.Equals, because this class declares no
        /// fields.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as AddDeviceForUserModeResponse) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				AddDeviceForUserModeResponse other =  (AddDeviceForUserModeResponse)obj;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class ConfigureDeviceForUserModeRequest : BaseRequest
    {
		
		/// <summary>
		/// Three strings naming the mode, the address and the device state to apply. All three are
		/// serialized unconditionally.
		/// </summary>
		public System.String modeId;
		public System.String addressId;
		public System.String deviceState;

        #region auto generated

        public static bool operator == (ConfigureDeviceForUserModeRequest lhs, ConfigureDeviceForUserModeRequest rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (ConfigureDeviceForUserModeRequest lhs, ConfigureDeviceForUserModeRequest rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Compares modeId, addressId and deviceState by string value after base.Equals succeeds.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as ConfigureDeviceForUserModeRequest) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				ConfigureDeviceForUserModeRequest other =  (ConfigureDeviceForUserModeRequest)obj;
                  if (modeId != other.modeId) return false;
                  if (addressId != other.addressId) return false;
                  if (deviceState != other.deviceState) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Writes modeId, addressId and deviceState in that order as sibling elements.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			xmlWriter.WriteElementString("modeId", modeId);
			xmlWriter.WriteElementString("addressId", addressId);
			xmlWriter.WriteElementString("deviceState", deviceState);
		}
		
		/// <summary>
		/// Reads each of the three fields back by element name, replacing any current values.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			modeId =  GetElement(sXML, "modeId");
			addressId =  GetElement(sXML, "addressId");
			deviceState =  GetElement(sXML, "deviceState");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class ConfigureDeviceForUserModeResponse : BaseResponse
    {

        #region auto generated

        /// <summary>
        /// Reference test first, then Equals, as elsewhere in this file.
        /// </summary>
        public static bool operator == (ConfigureDeviceForUserModeResponse lhs, ConfigureDeviceForUserModeResponse rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (ConfigureDeviceForUserModeResponse lhs, ConfigureDeviceForUserModeResponse rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// No fields of its own, so base.Equals decides once the type matches.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as ConfigureDeviceForUserModeResponse) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				ConfigureDeviceForUserModeResponse other =  (ConfigureDeviceForUserModeResponse)obj;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class DialingRules : XMLObject
    {
		
		/// <summary>
		/// Dialing configuration, mostly strings. Only the initializers on the value fields give
		/// defaults to an instance built in code.
		/// </summary>
		public System.String outsideLinePrefix;
		public System.Boolean removeOutsideLinePrefix = false;
		public System.String countryCodePrefix;
		public System.String areaCode;
		public System.String longDistancePrefix;
		public System.String internationalPrefix;
		/// <summary>
		/// localDialPrefixSet is kept separately from localDialPrefix. Serialization decides
		/// whether to emit the prefix by its null test, not by this flag, so the two can disagree.
		/// </summary>
		public System.Boolean localDialPrefixSet = false;
		public System.String localDialPrefix;
		public System.Boolean localDialAreaCodeSet = false;
		/// <summary>
		/// Defaults of 5 and 10 apply only until DeserializeProperties runs. That method overwrites
		/// both with whatever GetElementAsInt returns.
		/// </summary>
		public System.Int32 internalExtLength = 5;
		public System.Int32 nationalNumberLength = 10;
		public System.Boolean convertLettersToDigits = false;
		public System.Boolean requestConfirmation = true;

        #region auto generated

        public static bool operator == (DialingRules lhs, DialingRules rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (DialingRules lhs, DialingRules rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// All thirteen fields are compared, strings by value and the bools and ints by value. Two
        /// rules that differ only in, say, internalExtLength (5 against 6) are unequal.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as DialingRules) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				DialingRules other =  (DialingRules)obj;
                  if (outsideLinePrefix != other.outsideLinePrefix) return false;
                  if (removeOutsideLinePrefix != other.removeOutsideLinePrefix) return false;
                  if (countryCodePrefix != other.countryCodePrefix) return false;
                  if (areaCode != other.areaCode) return false;
                  if (longDistancePrefix != other.longDistancePrefix) return false;
                  if (internationalPrefix != other.internationalPrefix) return false;
                  if (localDialPrefixSet != other.localDialPrefixSet) return false;
                  if (localDialPrefix != other.localDialPrefix) return false;
                  if (localDialAreaCodeSet != other.localDialAreaCodeSet) return false;
                  if (internalExtLength != other.internalExtLength) return false;
                  if (nationalNumberLength != other.nationalNumberLength) return false;
                  if (convertLettersToDigits != other.convertLettersToDigits) return false;
                  if (requestConfirmation != other.requestConfirmation) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Elements are written in field order. Booleans go through WriteBoolElement and integers
		/// through Convert.ToString, so 5 becomes the text 5.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			xmlWriter.WriteElementString("outsideLinePrefix", outsideLinePrefix);
			WriteBoolElement(xmlWriter, "removeOutsideLinePrefix", removeOutsideLinePrefix);
			xmlWriter.WriteElementString("countryCodePrefix", countryCodePrefix);
			xmlWriter.WriteElementString("areaCode", areaCode);
			xmlWriter.WriteElementString("longDistancePrefix", longDistancePrefix);
			xmlWriter.WriteElementString("internationalPrefix", internationalPrefix);
			WriteBoolElement(xmlWriter, "localDialPrefixSet", localDialPrefixSet);
			// localDialPrefix is the only string here that is left out when null. The other
			// strings are passed to WriteElementString whether or not they are null.
			if(localDialPrefix != null) {
				xmlWriter.WriteElementString("localDialPrefix", localDialPrefix);
			} 
			WriteBoolElement(xmlWriter, "localDialAreaCodeSet", localDialAreaCodeSet);
			xmlWriter.WriteElementString("internalExtLength", Convert.ToString(internalExtLength));
			xmlWriter.WriteElementString("nationalNumberLength", Convert.ToString(nationalNumberLength));
			WriteBoolElement(xmlWriter, "convertLettersToDigits", convertLettersToDigits);
			WriteBoolElement(xmlWriter, "requestConfirmation", requestConfirmation);
		}
		
		/// <summary>
		/// Assigns every field, including those with initializers. For an object read from XML, the
		/// defaults above therefore do not survive unless the helpers return them.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			outsideLinePrefix =  GetElement(sXML, "outsideLinePrefix");
			removeOutsideLinePrefix =  GetElementAsBool(sXML, "removeOutsideLinePrefix");
			countryCodePrefix =  GetElement(sXML, "countryCodePrefix");
			areaCode =  GetElement(sXML, "areaCode");
			longDistancePrefix =  GetElement(sXML, "longDistancePrefix");
			internationalPrefix =  GetElement(sXML, "internationalPrefix");
			localDialPrefixSet =  GetElementAsBool(sXML, "localDialPrefixSet");
			// Read unconditionally even though it may have been omitted on write, so its value
			// after a round trip depends on what GetElement returns for an absent element.
			localDialPrefix =  GetElement(sXML, "localDialPrefix");
			localDialAreaCodeSet =  GetElementAsBool(sXML, "localDialAreaCodeSet");
			internalExtLength =  GetElementAsInt(sXML, "internalExtLength");
			nationalNumberLength =  GetElementAsInt(sXML, "nationalNumberLength");
			convertLettersToDigits =  GetElementAsBool(sXML, "convertLettersToDigits");
			requestConfirmation =  GetElementAsBool(sXML, "requestConfirmation");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class DialingRulesPattern : XMLObject
    {
		
		/// <summary>
		/// A pattern entry whose type is an integer code serialized as decimal text. The three
		/// length fields start at 0 when built in code.
		/// </summary>
		public System.Int32 type = 0;
		public System.String pattern;
		public System.String subString;
		public System.Int32 minLength = 0;
		public System.Int32 maxLength = 0;
		public System.Int32 deleteLength = 0;

        #region auto generated

        public static bool operator == (DialingRulesPattern lhs, DialingRulesPattern rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (DialingRulesPattern lhs, DialingRulesPattern rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Compares type, pattern, subString and the three lengths. Two patterns with the same text
        /// but a different deleteLength are unequal.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as DialingRulesPattern) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				DialingRulesPattern other =  (DialingRulesPattern)obj;
                  if (type != other.type) return false;
                  if (pattern != other.pattern) return false;
                  if (subString != other.subString) return false;
                  if (minLength != other.minLength) return false;
                  if (maxLength != other.maxLength) return false;
                  if (deleteLength != other.deleteLength) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Writes type and the three lengths as decimal strings, and pattern and subString as text,
		/// in declaration order.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			xmlWriter.WriteElementString("type", Convert.ToString(type));
			xmlWriter.WriteElementString("pattern", pattern);
			xmlWriter.WriteElementString("subString", subString);
			xmlWriter.WriteElementString("minLength", Convert.ToString(minLength));
			xmlWriter.WriteElementString("maxLength", Convert.ToString(maxLength));
			xmlWriter.WriteElementString("deleteLength", Convert.ToString(deleteLength));
		}
		
		/// <summary>
		/// Reads back the integers with GetElementAsInt and the strings with GetElement,
		/// overwriting every field.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			type =  GetElementAsInt(sXML, "type");
			pattern =  GetElement(sXML, "pattern");
			subString =  GetElement(sXML, "subString");
			minLength =  GetElementAsInt(sXML, "minLength");
			maxLength =  GetElementAsInt(sXML, "maxLength");
			deleteLength =  GetElementAsInt(sXML, "deleteLength");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class DesktopIntegrationSettings : XMLObject
    {
		
		/// <summary>
		/// Seven independent on/off switches. They start false and are written and read without any
		/// Specified flags.
		/// </summary>
		public System.Boolean integrateWithOutlook;
		public System.Boolean integrateWithLotusNotes;
		public System.Boolean enableBrowserDialing;
		public System.Boolean enableDirectorySearch;
		public System.Boolean enableOutlookPop;
		public System.Boolean enableLocalContactPop;
		public System.Boolean enableOfficeDialing;

        #region auto generated

        public static bool operator == (DesktopIntegrationSettings lhs, DesktopIntegrationSettings rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (DesktopIntegrationSettings lhs, DesktopIntegrationSettings rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// All seven booleans must match after base.Equals.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as DesktopIntegrationSettings) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				DesktopIntegrationSettings other =  (DesktopIntegrationSettings)obj;
                  if (integrateWithOutlook != other.integrateWithOutlook) return false;
                  if (integrateWithLotusNotes != other.integrateWithLotusNotes) return false;
                  if (enableBrowserDialing != other.enableBrowserDialing) return false;
                  if (enableDirectorySearch != other.enableDirectorySearch) return false;
                  if (enableOutlookPop != other.enableOutlookPop) return false;
                  if (enableLocalContactPop != other.enableLocalContactPop) return false;
                  if (enableOfficeDialing != other.enableOfficeDialing) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Every switch is always written through WriteBoolElement, so a false value still produces
		/// an element.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			WriteBoolElement(xmlWriter, "integrateWithOutlook", integrateWithOutlook);
			WriteBoolElement(xmlWriter, "integrateWithLotusNotes", integrateWithLotusNotes);
			WriteBoolElement(xmlWriter, "enableBrowserDialing", enableBrowserDialing);
			WriteBoolElement(xmlWriter, "enableDirectorySearch", enableDirectorySearch);
			WriteBoolElement(xmlWriter, "enableOutlookPop", enableOutlookPop);
			WriteBoolElement(xmlWriter, "enableLocalContactPop", enableLocalContactPop);
			WriteBoolElement(xmlWriter, "enableOfficeDialing", enableOfficeDialing);
		}
		
		/// <summary>
		/// Each switch is read back by name with GetElementAsBool.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			integrateWithOutlook =  GetElementAsBool(sXML, "integrateWithOutlook");
			integrateWithLotusNotes =  GetElementAsBool(sXML, "integrateWithLotusNotes");
			enableBrowserDialing =  GetElementAsBool(sXML, "enableBrowserDialing");
			enableDirectorySearch =  GetElementAsBool(sXML, "enableDirectorySearch");
			enableOutlookPop =  GetElementAsBool(sXML, "enableOutlookPop");
			enableLocalContactPop =  GetElementAsBool(sXML, "enableLocalContactPop");
			enableOfficeDialing =  GetElementAsBool(sXML, "enableOfficeDialing");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class PresenceSettings : XMLObject
    {
		
		/// <summary>
		/// Two booleans and an integer time value. The int is written as decimal text, and nothing
		/// here checks its range.
		/// </summary>
		public System.Boolean automaticallyIdle;
		public System.Boolean automaticallyOnThePhone;
		public System.Int32 automaticIdleTime;

        #region auto generated

        public static bool operator == (PresenceSettings lhs, PresenceSettings rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (PresenceSettings lhs, PresenceSettings rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Compares both flags and automaticIdleTime.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as PresenceSettings) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				PresenceSettings other =  (PresenceSettings)obj;
                  if (automaticallyIdle != other.automaticallyIdle) return false;
                  if (automaticallyOnThePhone != other.automaticallyOnThePhone) return false;
                  if (automaticIdleTime != other.automaticIdleTime) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Both flags go through WriteBoolElement, then automaticIdleTime is converted with
		/// Convert.ToString.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			WriteBoolElement(xmlWriter, "automaticallyIdle", automaticallyIdle);
			WriteBoolElement(xmlWriter, "automaticallyOnThePhone", automaticallyOnThePhone);
			xmlWriter.WriteElementString("automaticIdleTime", Convert.ToString(automaticIdleTime));
		}
		
		/// <summary>
		/// Reads the three fields back by name, overwriting them.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			automaticallyIdle =  GetElementAsBool(sXML, "automaticallyIdle");
			automaticallyOnThePhone =  GetElementAsBool(sXML, "automaticallyOnThePhone");
			automaticIdleTime =  GetElementAsInt(sXML, "automaticIdleTime");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class AlertSettings : XMLObject
    {
		
		/// <summary>
		/// The alerts array may be null. Null entries inside it are tolerated when writing but
		/// dropped from the output.
		/// </summary>
		public UserAlert[] alerts;
		public System.Boolean allowEnterToAnswerIncomingCall;

        #region auto generated

        public static bool operator == (AlertSettings lhs, AlertSettings rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (AlertSettings lhs, AlertSettings rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// A null array and a non-null array are never equal. Two null arrays count as equal and
        /// skip straight to the boolean check. Otherwise the lengths must match and each pair of
        /// entries is compared with UserAlert's != operator.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as AlertSettings) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				AlertSettings other =  (AlertSettings)obj;
				// Handles the null/non-null mismatch before any Length access, so the later loop
				// never dereferences a null array.
				if ( alerts == null && (other.alerts != null)
     					||  alerts != null && (other.alerts == null)
				){
					return false;
				}
				else
				{
                  if (alerts != null && other.alerts != null) {
                  // A length mismatch ends the comparison early. For example, [a, b] against [a]
                  // returns false without looking at any entry.
                  if (alerts.Length != other.alerts.Length) return false;
                  for (int i = 0; i < alerts.Length; i ++) {
                    if (alerts[i] != other.alerts[i]) return false;
                  }
                  } 
                  if (allowEnterToAnswerIncomingCall != other.allowEnterToAnswerIncomingCall) return false;
 return true;
}
				}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			// A null array writes no alerts elements at all. The boolean is still written
			// afterwards.
			if (alerts != null)
			{
				foreach(UserAlert child in alerts)
				{
				 	// Null entries are skipped, so [a, null, b] produces two alerts elements and
				 	// reads back as an array of length 2.
				 	if(child == null)
						continue;
					// Each UserAlert gets its own wrapping alerts element, and the child writes
					// its fields inside it. The repeated element name is what lets
					// DeserializeProperties find each entry in turn.
					xmlWriter.WriteStartElement(null, "alerts", null);
    				child.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			WriteBoolElement(xmlWriter, "allowEnterToAnswerIncomingCall", allowEnterToAnswerIncomingCall);
		}
		
		/// <summary>
		/// Collects every alerts element into a temporary list, then copies the list into a new
		/// array. The boolean is read last.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			int index;
			string strSubXML = "";
			System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
			
			index = 0;
			
			tmpList.Clear();
			// index is passed by ref so the helper can keep the scan position between calls. The
			// loop ends only when it returns an empty string.
			strSubXML = GetElement(sXML, "alerts", ref index);
			while(strSubXML != "")
			{
				UserAlert tmp = new UserAlert();
				// Each fragment is parsed into a new UserAlert, so no entry shares state with one
				// read earlier.
				tmp.DeserializeProperties(strSubXML);
				
				tmpList.Add(tmp);
				strSubXML = GetElement(sXML, "alerts", ref index);
			}
            // When no alerts element is found, the alerts field is left as it was rather than set
            // to null or an empty array, so an instance that is read again keeps its previous
            // array.
            if(tmpList.Count > 0)
			{
				alerts = new UserAlert[tmpList.Count];
				for(int i=0; i < tmpList.Count; i++)
				{
					alerts[i] = (UserAlert)tmpList[i];
				}	
			}		
			// Read by name, independent of the alerts loop.
			allowEnterToAnswerIncomingCall =  GetElementAsBool(sXML, "allowEnterToAnswerIncomingCall");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class LookAndFeelSettings : XMLObject
    {
		
		/// <summary>
		/// Each of the two booleans has a Specified companion that records whether it is present.
		/// logoURL is optional through its null test.
		/// </summary>
		public System.Boolean displayTooltips;
		public System.Boolean displayTooltipsSpecified;
		public System.Boolean rememberWindowsSettings;
		public System.Boolean rememberWindowsSettingsSpecified;
		public System.String logoURL;

        #region auto generated

        public static bool operator == (LookAndFeelSettings lhs, LookAndFeelSettings rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (LookAndFeelSettings lhs, LookAndFeelSettings rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// The Specified flags are compared as well as the values. Two objects with displayTooltips
        /// false are unequal if only one has displayTooltipsSpecified set.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as LookAndFeelSettings) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				LookAndFeelSettings other =  (LookAndFeelSettings)obj;
                  if (displayTooltips != other.displayTooltips) return false;
                  if (displayTooltipsSpecified != other.displayTooltipsSpecified) return false;
                  if (rememberWindowsSettings != other.rememberWindowsSettings) return false;
                  if (rememberWindowsSettingsSpecified != other.rememberWindowsSettingsSpecified) return false;
                  if (logoURL != other.logoURL) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// A flag value is written only when its Specified companion is true, and logoURL only when
		/// it is non-null, so an object with nothing set writes no elements.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			if(displayTooltipsSpecified)
			 {
				WriteBoolElement(xmlWriter, "displayTooltips", displayTooltips);
			}
			if(rememberWindowsSettingsSpecified)
			 {
				WriteBoolElement(xmlWriter, "rememberWindowsSettings", rememberWindowsSettings);
			}
			if(logoURL != null) {
				xmlWriter.WriteElementString("logoURL", logoURL);
			} 
		}
		
		/// <summary>
		/// The same resultPresent variable is shared by both boolean reads. Each Specified field
		/// copies it immediately after its own read, before the next call overwrites it.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			bool resultPresent = false;
			displayTooltips =  GetElementAsBool(sXML, "displayTooltips", ref resultPresent);
			displayTooltipsSpecified = resultPresent;
			rememberWindowsSettings =  GetElementAsBool(sXML, "rememberWindowsSettings", ref resultPresent);
			rememberWindowsSettingsSpecified = resultPresent;
			// logoURL is read unconditionally even though it may have been omitted on write.
			logoURL =  GetElement(sXML, "logoURL");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class PortRange : XMLObject
    {
		
		/// <summary>
		/// Defaults of 1024 and 65535 apply only to instances built in code. Nothing here checks
		/// that minPort is no greater than maxPort or that either is a valid port.
		/// </summary>
		public System.Int32 minPort = 1024;
		public System.Int32 maxPort = 65535;

        #region auto generated

        public static bool operator == (PortRange lhs, PortRange rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (PortRange lhs, PortRange rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Both bounds must match for two ranges to be equal.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as PortRange) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				PortRange other =  (PortRange)obj;
                  if (minPort != other.minPort) return false;
                  if (maxPort != other.maxPort) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Writes both bounds as decimal text, minPort first.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			xmlWriter.WriteElementString("minPort", Convert.ToString(minPort));
			xmlWriter.WriteElementString("maxPort", Convert.ToString(maxPort));
		}
		
		/// <summary>
		/// Overwrites both bounds from XML, so the defaults above are replaced by whatever
		/// GetElementAsInt returns.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			minPort =  GetElementAsInt(sXML, "minPort");
			maxPort =  GetElementAsInt(sXML, "maxPort");
		}
		//##section_end generated=true
		#endregion

	}
	
	//##section generated=true

    public class QOSParameters : XMLObject
    {
		
		/// <summary>
		/// The four layer integers are always serialized. Each of the five booleans has a Specified
		/// companion that controls whether it is written.
		/// </summary>
		public System.Boolean applyQoS;
		public System.Boolean applyQoSSpecified;
		public System.Int32 layer2Audio;
		public System.Int32 layer2Signaling;
		public System.Int32 layer3Audio;
		public System.Int32 layer3Signaling;
		public System.Boolean autoDwnlQoSParam;
		public System.Boolean autoDwnlQoSParamSpecified;
		public System.Boolean wirelessAdapterPresent;
		public System.Boolean wirelessAdapterPresentSpecified;
		public System.Boolean connectedViaVPN;
		public System.Boolean connectedViaVPNSpecified;
		public System.Boolean appliesToWireless;
		public System.Boolean appliesToWirelessSpecified;

        #region auto generated

        public static bool operator == (QOSParameters lhs, QOSParameters rhs) { 
            if (((object)lhs == null) && ((object)rhs == null)) {
				return true;
			} else if ((object)lhs == null || (object)rhs == null) {
				return false;
			} else
				return lhs.Equals(rhs);
		}
		
		public static bool operator != (QOSParameters lhs, QOSParameters rhs) { 
			return !(lhs == rhs);
		}
		
        /// <summary>
        /// Compares all fourteen fields, including every Specified flag, so presence as well as
        /// value affects equality.
        /// </summary>
        public override bool Equals(Object obj)
		{
			if ((obj as QOSParameters) == null)
				return false;
			else if (!base.Equals(obj))
        		return false;
			else
			{
				QOSParameters other =  (QOSParameters)obj;
                  if (applyQoS != other.applyQoS) return false;
                  if (applyQoSSpecified != other.applyQoSSpecified) return false;
                  if (layer2Audio != other.layer2Audio) return false;
                  if (layer2Signaling != other.layer2Signaling) return false;
                  if (layer3Audio != other.layer3Audio) return false;
                  if (layer3Signaling != other.layer3Signaling) return false;
                  if (autoDwnlQoSParam != other.autoDwnlQoSParam) return false;
                  if (autoDwnlQoSParamSpecified != other.autoDwnlQoSParamSpecified) return false;
                  if (wirelessAdapterPresent != other.wirelessAdapterPresent) return false;
                  if (wirelessAdapterPresentSpecified != other.wirelessAdapterPresentSpecified) return false;
                  if (connectedViaVPN != other.connectedViaVPN) return false;
                  if (connectedViaVPNSpecified != other.connectedViaVPNSpecified) return false;
                  if (appliesToWireless != other.appliesToWireless) return false;
                  if (appliesToWirelessSpecified != other.appliesToWirelessSpecified) return false;
 return true;
}
		}
		
        public override int GetHashCode ()
        {
        	return base.GetHashCode();
        }
		
		/// <summary>
		/// Writes applyQoS only when applyQoSSpecified is true, then the four layer values
		/// unconditionally as decimal text, then each remaining boolean only when its flag is set.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{ 
			if(applyQoSSpecified)
			 {
				WriteBoolElement(xmlWriter, "applyQoS", applyQoS);
			}
			xmlWriter.WriteElementString("layer2Audio", Convert.ToString(layer2Audio));
			xmlWriter.WriteElementString("layer2Signaling", Convert.ToString(layer2Signaling));
			xmlWriter.WriteElementString("layer3Audio", Convert.ToString(layer3Audio));
			xmlWriter.WriteElementString("layer3Signaling", Convert.ToString(layer3Signaling));
			if(autoDwnlQoSParamSpecified)
			 {
				WriteBoolElement(xmlWriter, "autoDwnlQoSParam", autoDwnlQoSParam);
			}
			if(wirelessAdapterPresentSpecified)
			 {
				WriteBoolElement(xmlWriter, "wirelessAdapterPresent", wirelessAdapterPresent);
			}
			if(connectedViaVPNSpecified)
			 {
				WriteBoolElement(xmlWriter, "connectedViaVPN", connectedViaVPN);
			}
			if(appliesToWirelessSpecified)
			 {
				WriteBoolElement(xmlWriter, "appliesToWireless", appliesToWireless);
			}
		}
		
		/// <summary>
		/// Reads fields in the same order they are written. Each optional boolean records its
		/// presence in the shared resultPresent variable, which is copied into the matching
		/// Specified field right after that read.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			bool resultPresent = false;
			applyQoS =  GetElementAsBool(sXML, "applyQoS", ref resultPresent);
			applyQoSSpecified = resultPresent;
			// The layer integers take no presence flag, so they are always overwritten from
			// GetElementAsInt.
			layer2Audio =  GetElementAsInt(sXML, "layer2Audio");
			layer2Signaling =  GetElementAsInt(sXML, "layer2Signaling");
			layer3Audio =  GetElementAsInt(sXML, "layer3Audio");
			layer3Signaling =  GetElementAsInt(sXML, "layer3Signaling");
			autoDwnlQoSParam =  GetElementAsBool(sXML, "autoDwnlQoSParam", ref resultPresent);
			autoDwnlQoSParamSpecified = resultPresent;
			wirelessAdapterPresent =  GetElementAsBool(sXML, "wirelessAdapterPresent", ref resultPresent);
			wirelessAdapterPresentSpecified = resultPresent;
			connectedViaVPN =  GetElementAsBool(sXML, "connectedViaVPN", ref resultPresent);
			connectedViaVPNSpecified = resultPresent;
			appliesToWireless =  GetElementAsBool(sXML, "appliesToWireless", ref resultPresent);
			appliesToWirelessSpecified = resultPresent;
		}
		//##section_end generated=true
		#endregion

	}
	
}
