using System;
using System.Collections;
using System.Xml;
using System.Web;
using System.Security;
using Galdevia.UCA.Logger;


namespace SparkManager {
// ChangeConferenceAttributeResponse
public class ChangeConferenceAttributeResponse : BaseResponse 
{
	/// <summary>
	/// Reply to a conference attribute change; beyond the BaseResponse fields it carries only
	/// conferenceId.
	/// </summary>
	public int conferenceId ;

	/// <summary>
	/// ChangeConferenceAttributeResponse Equality test
	/// </summary>
	public static bool operator ==(ChangeConferenceAttributeResponse lhs, ChangeConferenceAttributeResponse rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// ChangeConferenceAttributeResponse Inequality test
	/// </summary>
	public static bool operator !=(ChangeConferenceAttributeResponse lhs, ChangeConferenceAttributeResponse rhs) {
		// != is defined as the negation of ==, so the two operators never disagree.
		return (!(lhs == rhs));
	}

	/// <summary>
	/// ChangeConferenceAttributeResponse Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		// This check goes through the operator == above. That operator casts both sides to object
		// before testing for null, so the check does not call back into Equals. A null obj or one
		// of another type gives false.
		if (obj as ChangeConferenceAttributeResponse == null) return false;

		// Base-class fields are compared first; the fields of this class are checked only when
		// those match.
		if (!base.Equals(obj)) return false;

		ChangeConferenceAttributeResponse s = (ChangeConferenceAttributeResponse)obj;

		if (conferenceId != s.conferenceId) return false;
	
		return true;
	}

	/// <summary>
	/// ChangeConferenceAttributeResponse Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		// The fields compared in Equals do not feed the hash; it comes only from the base class.
		// Objects that differ in conferenceId still hash alike, and changing these public fields
		// never changes the hash.
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   // conferenceId is written as decimal text, so 1234 becomes
	   // <conferenceId>1234</conferenceId>, and GetElementAsInt reads it back.
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));

	}

	public override void DeserializeProperties(String sXML)
	{
	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	}

}
// ConferenceParticipantEnteredEvent
public class ConferenceParticipantEnteredEvent : BaseMessage 
{
	/// <summary>
	/// Event listing participants who entered a conference. participants stays null on a new object
	/// when the XML holds no participants element.
	/// </summary>
	public int conferenceId ;
	public ConferenceParticipant[] participants ;

	/// <summary>
	/// ConferenceParticipantEnteredEvent Equality test
	/// </summary>
	public static bool operator ==(ConferenceParticipantEnteredEvent lhs, ConferenceParticipantEnteredEvent rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// ConferenceParticipantEnteredEvent Inequality test
	/// </summary>
	public static bool operator !=(ConferenceParticipantEnteredEvent lhs, ConferenceParticipantEnteredEvent rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// ConferenceParticipantEnteredEvent Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as ConferenceParticipantEnteredEvent == null) return false;

		if (!base.Equals(obj)) return false;

		ConferenceParticipantEnteredEvent s = (ConferenceParticipantEnteredEvent)obj;

		if (conferenceId != s.conferenceId) return false;
		// A null array never equals a non-null one, so null does not match an empty array of
		// length 0.
		if (participants == null && s.participants != null || participants != null && s.participants == null) return false;
		if (participants != null && s.participants != null)
		{
			if (participants.Length != s.participants.Length) return false;
			for (int _n = 0; _n < participants.Length ; _n++) 
			{
				// Items are compared pairwise by position, so the same participants in another
				// order make the events unequal.
				if (participants[_n] != s.participants[_n]) return false;
			}
		}

		return true;
	}

	/// <summary>
	/// ConferenceParticipantEnteredEvent Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	
	   // Each participant goes in its own participants element, with no outer list element. Two
	   // participants give two sibling participants elements after conferenceId.
	   if (participants != null) {
		   foreach (ConferenceParticipant _elem in participants)
		   {
			   // Null entries are skipped. An array [a, null, b] is written as two participants
			   // elements and reads back as a two-item array, which Equals then finds unequal to
			   // the original because the lengths differ.
			   if (_elem == null) continue;
			   xmlWriter.WriteStartElement("participants");
			   _elem.SerializeProperties(xmlWriter);
			   xmlWriter.WriteEndElement();
		   }
	   }

	}

	public override void DeserializeProperties(String sXML)
	{
		String _sXML = "";
		ArrayList _big101_final = new ArrayList();

		conferenceId = GetElementAsInt(sXML, "conferenceId");

		int _n101 = 0;
		_big101_final.Clear();
		// GetElement takes the cursor _n101 by ref, starting at 0. The loop calls it until an
		// empty string comes back, and each participants element becomes one
		// ConferenceParticipant, in document order.
		_sXML = GetElement(sXML, "participants", ref _n101);
		while (_sXML != "")
		{
			ConferenceParticipant _elem ;
			_elem = new ConferenceParticipant();
			_elem.DeserializeProperties(_sXML);
			_big101_final.Add(_elem);
			_sXML = GetElement(sXML, "participants", ref _n101);
		}
		// Participants are assigned only when at least one element was read. Otherwise the field
		// keeps its earlier value, so deserializing into a reused object leaves the old
		// participants in place.
		if (_big101_final.Count > 0)
		{
			participants = new ConferenceParticipant[_big101_final.Count];
			for (int _i102 = 0; _i102 < _big101_final.Count; _i102++)
			{
				participants[_i102] = (ConferenceParticipant)_big101_final[_i102];
			}
		}

	}

}
// ConferenceParticipantExitedEvent
public class ConferenceParticipantExitedEvent : BaseMessage 
{
	/// <summary>
	/// Event for participants leaving a conference. The two arrays are read, written and compared
	/// independently, and nothing here requires them to have the same length.
	/// </summary>
	public int conferenceId ;
	public string[] participantIds ;
	public string[] participantAddresses ;
	public string timestamp ;
	public string bridgeConferenceId ;
	public string conferenceBridgeId ;

	/// <summary>
	/// ConferenceParticipantExitedEvent Equality test
	/// </summary>
	public static bool operator ==(ConferenceParticipantExitedEvent lhs, ConferenceParticipantExitedEvent rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// ConferenceParticipantExitedEvent Inequality test
	/// </summary>
	public static bool operator !=(ConferenceParticipantExitedEvent lhs, ConferenceParticipantExitedEvent rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// ConferenceParticipantExitedEvent Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as ConferenceParticipantExitedEvent == null) return false;

		if (!base.Equals(obj)) return false;

		ConferenceParticipantExitedEvent s = (ConferenceParticipantExitedEvent)obj;

		if (conferenceId != s.conferenceId) return false;
		if (participantIds == null && s.participantIds != null || participantIds != null && s.participantIds == null) return false;
		if (participantIds != null && s.participantIds != null)
		{
			if (participantIds.Length != s.participantIds.Length) return false;
			for (int _n = 0; _n < participantIds.Length ; _n++) 
			{
				// Ids are compared by value with the string != operator, and position matters, so
				// ["a","b"] does not equal ["b","a"].
				if (participantIds[_n] != s.participantIds[_n]) return false;
			}
		}
		if (participantAddresses == null && s.participantAddresses != null || participantAddresses != null && s.participantAddresses == null) return false;
		if (participantAddresses != null && s.participantAddresses != null)
		{
			if (participantAddresses.Length != s.participantAddresses.Length) return false;
			for (int _n = 0; _n < participantAddresses.Length ; _n++) 
			{
				if (participantAddresses[_n] != s.participantAddresses[_n]) return false;
			}
		}
		if (timestamp != s.timestamp) return false;
		if (bridgeConferenceId != s.bridgeConferenceId) return false;
		if (conferenceBridgeId != s.conferenceBridgeId) return false;

		return true;
	}

	/// <summary>
	/// ConferenceParticipantExitedEvent Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	
	   if (participantIds != null) {
		   // Unlike the participants of ConferenceParticipantEnteredEvent, entries here are not
		   // checked for null before being written.
		   foreach (string _elem in participantIds)
		   {
			   xmlWriter.WriteElementString("participantIds", _elem );
		   }
	   }
	
	   if (participantAddresses != null) {
		   foreach (string _elem in participantAddresses)
		   {
			   xmlWriter.WriteElementString("participantAddresses", _elem );
		   }
	   }
	   // timestamp and the two bridge ids are written only when non-null, unlike reason in
	   // ConferenceParticipantFailedEvent, which is always written.
	   if (timestamp != null)
	   {
		   xmlWriter.WriteElementString("timestamp", timestamp);
	   }
	   if (bridgeConferenceId != null)
	   {
		   xmlWriter.WriteElementString("bridgeConferenceId", bridgeConferenceId);
	   }
	   if (conferenceBridgeId != null)
	   {
		   xmlWriter.WriteElementString("conferenceBridgeId", conferenceBridgeId);
	   }

	}

	public override void DeserializeProperties(String sXML)
	{
		String _sXML = "";
		ArrayList _big121_final = new ArrayList();

		conferenceId = GetElementAsInt(sXML, "conferenceId");

		int _n121 = 0;
		_big121_final.Clear();
		_sXML = GetElement(sXML, "participantIds", ref _n121);
		while (_sXML != "")
		{
			String _elem ;
			_elem = _sXML;
			_big121_final.Add(_elem);
			_sXML = GetElement(sXML, "participantIds", ref _n121);
		}
		// An array is assigned only when at least one element was read. With none, participantIds
		// keeps whatever it held before this call (null on a new object) and is never set to an
		// empty array.
		if (_big121_final.Count > 0)
		{
			participantIds = new String[_big121_final.Count];
			for (int _i122 = 0; _i122 < _big121_final.Count; _i122++)
			{
				participantIds[_i122] = (string)_big121_final[_i122];
			}
		}

		int _n123 = 0;
		// This list is shared with participantIds above. Clearing it here keeps the ids just read
		// from also being copied into participantAddresses.
		_big121_final.Clear();
		_sXML = GetElement(sXML, "participantAddresses", ref _n123);
		while (_sXML != "")
		{
			String _elem ;
			_elem = _sXML;
			_big121_final.Add(_elem);
			_sXML = GetElement(sXML, "participantAddresses", ref _n123);
		}
		if (_big121_final.Count > 0)
		{
			participantAddresses = new String[_big121_final.Count];
			for (int _i124 = 0; _i124 < _big121_final.Count; _i124++)
			{
				participantAddresses[_i124] = (string)_big121_final[_i124];
			}
		}

		// These three strings are read directly from the XML with no presence flag.
		timestamp = GetElement(sXML, "timestamp");

		bridgeConferenceId = GetElement(sXML, "bridgeConferenceId");

		conferenceBridgeId = GetElement(sXML, "conferenceBridgeId");

	}

}
// ConferenceParticipantFailedEvent
public class ConferenceParticipantFailedEvent : BaseMessage 
{
	/// <summary>
	/// Event reporting a failure for one connection in a conference. All four fields are always
	/// written, including reason when null.
	/// </summary>
	public int conferenceId ;
	public int connectionId ;
	public int errorCode ;
	public string reason ;

	/// <summary>
	/// ConferenceParticipantFailedEvent Equality test
	/// </summary>
	public static bool operator ==(ConferenceParticipantFailedEvent lhs, ConferenceParticipantFailedEvent rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// ConferenceParticipantFailedEvent Inequality test
	/// </summary>
	public static bool operator !=(ConferenceParticipantFailedEvent lhs, ConferenceParticipantFailedEvent rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// ConferenceParticipantFailedEvent Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as ConferenceParticipantFailedEvent == null) return false;

		if (!base.Equals(obj)) return false;

		ConferenceParticipantFailedEvent s = (ConferenceParticipantFailedEvent)obj;

		if (conferenceId != s.conferenceId) return false;
		if (connectionId != s.connectionId) return false;
		if (errorCode != s.errorCode) return false;
		if (reason != s.reason) return false;

		return true;
	}

	/// <summary>
	/// ConferenceParticipantFailedEvent Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   xmlWriter.WriteElementString("connectionId",System.Convert.ToString(connectionId));
	   xmlWriter.WriteElementString("errorCode",System.Convert.ToString(errorCode));
	   // reason is written even when null, so the element is always present in the output.
	   xmlWriter.WriteElementString("reason",reason);

	}

	public override void DeserializeProperties(String sXML)
	{
	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	   connectionId = GetElementAsInt(sXML, "connectionId");

	   errorCode = GetElementAsInt(sXML, "errorCode");

	   reason = GetElement(sXML, "reason");

	}

}
// ConferenceParticipantUpdatedEvent
public class ConferenceParticipantUpdatedEvent : BaseMessage 
{
	/// <summary>
	/// Event carrying one participant's state. participant stays null on a new object when the XML
	/// has no participant element.
	/// </summary>
	public int conferenceId ;
	public ConferenceParticipant participant ;

	/// <summary>
	/// ConferenceParticipantUpdatedEvent Equality test
	/// </summary>
	public static bool operator ==(ConferenceParticipantUpdatedEvent lhs, ConferenceParticipantUpdatedEvent rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// ConferenceParticipantUpdatedEvent Inequality test
	/// </summary>
	public static bool operator !=(ConferenceParticipantUpdatedEvent lhs, ConferenceParticipantUpdatedEvent rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// ConferenceParticipantUpdatedEvent Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as ConferenceParticipantUpdatedEvent == null) return false;

		if (!base.Equals(obj)) return false;

		ConferenceParticipantUpdatedEvent s = (ConferenceParticipantUpdatedEvent)obj;

		if (conferenceId != s.conferenceId) return false;
		// participant is compared with ConferenceParticipant's own != operator, as in the entered
		// event.
		if (participant != s.participant) return false;

		return true;
	}

	/// <summary>
	/// ConferenceParticipantUpdatedEvent Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	
	   if (participant != null)
	   {
		   xmlWriter.WriteStartElement("participant");
		   participant.SerializeProperties(xmlWriter);
		   xmlWriter.WriteEndElement();
	   }

	}

	public override void DeserializeProperties(String sXML)
	{
		String _sXML = "";

		conferenceId = GetElementAsInt(sXML, "conferenceId");

		_sXML = GetElement(sXML, "participant");
		// The participant is built only when the element has content. Otherwise the field keeps
		// its prior value rather than being set to null.
		if (_sXML != "")
		{
			participant = new ConferenceParticipant();
			participant.DeserializeProperties(_sXML);
		}

	}

}
// MoveSessionToConferenceRequest
public class MoveSessionToConferenceRequest : BaseRequest 
{
	/// <summary>
	/// Request to move a call into a conference. connectionId and applyDialingRules each pair with
	/// a Specified flag that decides whether they are sent.
	/// </summary>
	public int conferenceId ;
	public int connectionId ;

	/// <summary>
	/// connectionIdSpecified decides whether connectionId is written at all. When it is false the
	/// element is left out even if connectionId is set, yet Equals still compares connectionId.
	/// </summary>
	public bool connectionIdSpecified ;
	public int lineAppearanceId ;
	public string phoneNumberToAdd ;
	public string correlationId ;
	public bool applyDialingRules ;
	public bool applyDialingRulesSpecified ;
	/// <summary>
	/// The true default applies only to objects built in code. DeserializeProperties assigns this
	/// field from the XML every time, and there is no Specified flag to tell a missing element
	/// apart.
	/// </summary>
	public bool displayConferenceStatus = true;

	/// <summary>
	/// MoveSessionToConferenceRequest Equality test
	/// </summary>
	public static bool operator ==(MoveSessionToConferenceRequest lhs, MoveSessionToConferenceRequest rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// MoveSessionToConferenceRequest Inequality test
	/// </summary>
	public static bool operator !=(MoveSessionToConferenceRequest lhs, MoveSessionToConferenceRequest rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// MoveSessionToConferenceRequest Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as MoveSessionToConferenceRequest == null) return false;

		if (!base.Equals(obj)) return false;

		MoveSessionToConferenceRequest s = (MoveSessionToConferenceRequest)obj;

		if (conferenceId != s.conferenceId) return false;
		if (connectionId != s.connectionId) return false;
		if (connectionIdSpecified != s.connectionIdSpecified) return false;
		if (lineAppearanceId != s.lineAppearanceId) return false;
		if (phoneNumberToAdd != s.phoneNumberToAdd) return false;
		if (correlationId != s.correlationId) return false;
		if (applyDialingRules != s.applyDialingRules) return false;
		if (applyDialingRulesSpecified != s.applyDialingRulesSpecified) return false;
		if (displayConferenceStatus != s.displayConferenceStatus) return false;

		return true;
	}

	/// <summary>
	/// MoveSessionToConferenceRequest Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   // Only with the flag set is connectionId sent, so a connectionId of 0 reaches the receiver
	   // only when connectionIdSpecified is true.
	   if (connectionIdSpecified)
	   {
		   xmlWriter.WriteElementString("connectionId",System.Convert.ToString(connectionId));
	   }
	   xmlWriter.WriteElementString("lineAppearanceId",System.Convert.ToString(lineAppearanceId));
	   xmlWriter.WriteElementString("phoneNumberToAdd",phoneNumberToAdd);
	   // correlationId is written only when non-null, while phoneNumberToAdd above is always
	   // written.
	   if (correlationId != null)
	   {
		   xmlWriter.WriteElementString("correlationId", correlationId);
	   }
	   if (applyDialingRulesSpecified)
	   {
		   WriteBoolElement(xmlWriter, "applyDialingRules", applyDialingRules);
	   }
	   // displayConferenceStatus is always written, unlike applyDialingRules, which needs its
	   // Specified flag.
	   WriteBoolElement(xmlWriter, "displayConferenceStatus", displayConferenceStatus);

	}

	public override void DeserializeProperties(String sXML)
	{
		bool isSpecified = false;

		conferenceId = GetElementAsInt(sXML, "conferenceId");

		// isSpecified is shared by both optional fields. Each result is copied into its own
		// Specified flag right after the call, before the variable is passed again.
		connectionId = GetElementAsInt(sXML, "connectionId", ref isSpecified);
		connectionIdSpecified = isSpecified;

		lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");

		phoneNumberToAdd = GetElement(sXML, "phoneNumberToAdd");

		correlationId = GetElement(sXML, "correlationId");

		applyDialingRules = GetElementAsBool(sXML, "applyDialingRules", ref isSpecified);
		applyDialingRulesSpecified = isSpecified;

		displayConferenceStatus = GetElementAsBool(sXML, "displayConferenceStatus");

	}

}
// MoveSessionToConferenceResponse
public class MoveSessionToConferenceResponse : BaseResponse 
{
	/// <summary>
	/// Reply giving the conference and connection ids; both are always written.
	/// </summary>
	public int conferenceId ;
	public int connectionId ;

	/// <summary>
	/// MoveSessionToConferenceResponse Equality test
	/// </summary>
	public static bool operator ==(MoveSessionToConferenceResponse lhs, MoveSessionToConferenceResponse rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// MoveSessionToConferenceResponse Inequality test
	/// </summary>
	public static bool operator !=(MoveSessionToConferenceResponse lhs, MoveSessionToConferenceResponse rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// MoveSessionToConferenceResponse Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as MoveSessionToConferenceResponse == null) return false;

		if (!base.Equals(obj)) return false;

		MoveSessionToConferenceResponse s = (MoveSessionToConferenceResponse)obj;

		if (conferenceId != s.conferenceId) return false;
		if (connectionId != s.connectionId) return false;

		return true;
	}

	/// <summary>
	/// MoveSessionToConferenceResponse Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   xmlWriter.WriteElementString("connectionId",System.Convert.ToString(connectionId));

	}

	public override void DeserializeProperties(String sXML)
	{
	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	   connectionId = GetElementAsInt(sXML, "connectionId");

	}

}
// AddParticipantRequest
public class AddParticipantRequest : BaseRequest 
{
	/// <summary>
	/// Request to add phoneNumber to conferenceId.
	/// </summary>
	public int conferenceId ;
	public string phoneNumber ;
	public bool applyDialingRules ;
	public bool applyDialingRulesSpecified ;

	/// <summary>
	/// AddParticipantRequest Equality test
	/// </summary>
	public static bool operator ==(AddParticipantRequest lhs, AddParticipantRequest rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// AddParticipantRequest Inequality test
	/// </summary>
	public static bool operator !=(AddParticipantRequest lhs, AddParticipantRequest rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// AddParticipantRequest Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as AddParticipantRequest == null) return false;

		if (!base.Equals(obj)) return false;

		AddParticipantRequest s = (AddParticipantRequest)obj;

		if (conferenceId != s.conferenceId) return false;
		if (phoneNumber != s.phoneNumber) return false;
		if (applyDialingRules != s.applyDialingRules) return false;
		if (applyDialingRulesSpecified != s.applyDialingRulesSpecified) return false;

		return true;
	}

	/// <summary>
	/// AddParticipantRequest Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   xmlWriter.WriteElementString("phoneNumber",phoneNumber);
	   // applyDialingRules is sent only when applyDialingRulesSpecified is set. A false value with
	   // the flag set is still written.
	   if (applyDialingRulesSpecified)
	   {
		   WriteBoolElement(xmlWriter, "applyDialingRules", applyDialingRules);
	   }

	}

	public override void DeserializeProperties(String sXML)
	{
		bool isSpecified = false;

		conferenceId = GetElementAsInt(sXML, "conferenceId");

		phoneNumber = GetElement(sXML, "phoneNumber");

		// The Specified flag is taken from the read itself, so it follows the XML and not any
		// value the object held before.
		applyDialingRules = GetElementAsBool(sXML, "applyDialingRules", ref isSpecified);
		applyDialingRulesSpecified = isSpecified;

	}

}
// AddParticipantResponse
public class AddParticipantResponse : BaseResponse 
{
	/// <summary>
	/// Reply to an add request. participantId is always written, even when null.
	/// </summary>
	public int conferenceId ;
	public string participantId ;

	/// <summary>
	/// AddParticipantResponse Equality test
	/// </summary>
	public static bool operator ==(AddParticipantResponse lhs, AddParticipantResponse rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// AddParticipantResponse Inequality test
	/// </summary>
	public static bool operator !=(AddParticipantResponse lhs, AddParticipantResponse rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// AddParticipantResponse Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as AddParticipantResponse == null) return false;

		if (!base.Equals(obj)) return false;

		AddParticipantResponse s = (AddParticipantResponse)obj;

		if (conferenceId != s.conferenceId) return false;
		if (participantId != s.participantId) return false;

		return true;
	}

	/// <summary>
	/// AddParticipantResponse Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   xmlWriter.WriteElementString("participantId",participantId);

	}

	public override void DeserializeProperties(String sXML)
	{
	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	   participantId = GetElement(sXML, "participantId");

	}

}
// DropParticipantRequest
public class DropParticipantRequest : BaseRequest 
{
	/// <summary>
	/// Request to drop a participant. All four fields are always written.
	/// </summary>
	public int conferenceId ;
	public int connectionId ;
	public string participantId ;
	public bool endSession ;

	/// <summary>
	/// DropParticipantRequest Equality test
	/// </summary>
	public static bool operator ==(DropParticipantRequest lhs, DropParticipantRequest rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// DropParticipantRequest Inequality test
	/// </summary>
	public static bool operator !=(DropParticipantRequest lhs, DropParticipantRequest rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// DropParticipantRequest Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as DropParticipantRequest == null) return false;

		if (!base.Equals(obj)) return false;

		DropParticipantRequest s = (DropParticipantRequest)obj;

		if (conferenceId != s.conferenceId) return false;
		if (connectionId != s.connectionId) return false;
		if (participantId != s.participantId) return false;
		if (endSession != s.endSession) return false;

		return true;
	}

	/// <summary>
	/// DropParticipantRequest Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   xmlWriter.WriteElementString("connectionId",System.Convert.ToString(connectionId));
	   xmlWriter.WriteElementString("participantId",participantId);
	   // endSession is always written, even when false, so the receiver always gets an explicit
	   // value.
	   WriteBoolElement(xmlWriter, "endSession", endSession);

	}

	public override void DeserializeProperties(String sXML)
	{
	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	   connectionId = GetElementAsInt(sXML, "connectionId");

	   participantId = GetElement(sXML, "participantId");

	   endSession = GetElementAsBool(sXML, "endSession");

	}

}
// DropParticipantResponse
public class DropParticipantResponse : BaseResponse 
{
	/// <summary>
	/// Reply to a drop request, with the same three ids as the request but in a different field
	/// order.
	/// </summary>
	public int connectionId ;
	public string participantId ;
	public int conferenceId ;

	/// <summary>
	/// DropParticipantResponse Equality test
	/// </summary>
	public static bool operator ==(DropParticipantResponse lhs, DropParticipantResponse rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// DropParticipantResponse Inequality test
	/// </summary>
	public static bool operator !=(DropParticipantResponse lhs, DropParticipantResponse rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// DropParticipantResponse Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as DropParticipantResponse == null) return false;

		if (!base.Equals(obj)) return false;

		DropParticipantResponse s = (DropParticipantResponse)obj;

		if (connectionId != s.connectionId) return false;
		if (participantId != s.participantId) return false;
		if (conferenceId != s.conferenceId) return false;

		return true;
	}

	/// <summary>
	/// DropParticipantResponse Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   // This reply writes connectionId first and conferenceId last, and DeserializeProperties
	   // reads the fields in the same order.
	   xmlWriter.WriteElementString("connectionId",System.Convert.ToString(connectionId));
	   xmlWriter.WriteElementString("participantId",participantId);
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));

	}

	public override void DeserializeProperties(String sXML)
	{
	   connectionId = GetElementAsInt(sXML, "connectionId");

	   participantId = GetElement(sXML, "participantId");

	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	}

}
// MuteParticipantRequest
public class MuteParticipantRequest : BaseRequest 
{
	/// <summary>
	/// Mute request. One muteState and one mediaType cover every id in participantIds.
	/// </summary>
	public int conferenceId ;

	public string[] participantIds ;
	public bool muteState ;

	public MediaType.TYPE mediaType ;

	/// <summary>
	/// MuteParticipantRequest Equality test
	/// </summary>
	public static bool operator ==(MuteParticipantRequest lhs, MuteParticipantRequest rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// MuteParticipantRequest Inequality test
	/// </summary>
	public static bool operator !=(MuteParticipantRequest lhs, MuteParticipantRequest rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// MuteParticipantRequest Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as MuteParticipantRequest == null) return false;

		if (!base.Equals(obj)) return false;

		MuteParticipantRequest s = (MuteParticipantRequest)obj;

		if (conferenceId != s.conferenceId) return false;
		if (participantIds == null && s.participantIds != null || participantIds != null && s.participantIds == null) return false;
		if (participantIds != null && s.participantIds != null)
		{
			if (participantIds.Length != s.participantIds.Length) return false;
			for (int _n = 0; _n < participantIds.Length ; _n++) 
			{
				if (participantIds[_n] != s.participantIds[_n]) return false;
			}
		}
		if (muteState != s.muteState) return false;
		if (mediaType != s.mediaType) return false;

		return true;
	}

	/// <summary>
	/// MuteParticipantRequest Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   // A null array and an empty one both produce no participantIds elements, so the receiver
	   // cannot tell them apart. With ["a","b"], two participantIds elements follow conferenceId.
	   if (participantIds != null) {
		   foreach (string _elem in participantIds)
		   {
			   xmlWriter.WriteElementString("participantIds", _elem );
		   }
	   }
	   WriteBoolElement(xmlWriter, "muteState", muteState);
	   // mediaType goes out as a name from MediaType.GetNameFromType and comes back through
	   // GetTypeFromName. The two must map each value to a name and back for a request to
	   // round-trip.
	   xmlWriter.WriteElementString("mediaType",MediaType.GetNameFromType(mediaType));

	}

	public override void DeserializeProperties(String sXML)
	{
		String _sXML = "";
		ArrayList _big104_final = new ArrayList();

		conferenceId = GetElementAsInt(sXML, "conferenceId");

		int _n104 = 0;
		_big104_final.Clear();
		_sXML = GetElement(sXML, "participantIds", ref _n104);
		while (_sXML != "")
		{
			String _elem ;
			_elem = _sXML;
			_big104_final.Add(_elem);
			_sXML = GetElement(sXML, "participantIds", ref _n104);
		}
		// As with the other lists, participantIds keeps its earlier value when no element is read.
		if (_big104_final.Count > 0)
		{
			participantIds = new String[_big104_final.Count];
			for (int _i105 = 0; _i105 < _big104_final.Count; _i105++)
			{
				participantIds[_i105] = (string)_big104_final[_i105];
			}
		}

		muteState = GetElementAsBool(sXML, "muteState");

		// GetTypeFromName receives whatever GetElement returns, including when no mediaType
		// element is present.
		mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));

	}

}
// MuteParticipantResponse
public class MuteParticipantResponse : BaseResponse 
{
	/// <summary>
	/// Reply to a mute request. Equals compares participantIds by position, as in the request.
	/// </summary>
	public string[] participantIds ;
	public int conferenceId ;

	/// <summary>
	/// MuteParticipantResponse Equality test
	/// </summary>
	public static bool operator ==(MuteParticipantResponse lhs, MuteParticipantResponse rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// MuteParticipantResponse Inequality test
	/// </summary>
	public static bool operator !=(MuteParticipantResponse lhs, MuteParticipantResponse rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// MuteParticipantResponse Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as MuteParticipantResponse == null) return false;

		if (!base.Equals(obj)) return false;

		MuteParticipantResponse s = (MuteParticipantResponse)obj;

		if (participantIds == null && s.participantIds != null || participantIds != null && s.participantIds == null) return false;
		if (participantIds != null && s.participantIds != null)
		{
			if (participantIds.Length != s.participantIds.Length) return false;
			for (int _n = 0; _n < participantIds.Length ; _n++) 
			{
				if (participantIds[_n] != s.participantIds[_n]) return false;
			}
		}
		if (conferenceId != s.conferenceId) return false;

		return true;
	}

	/// <summary>
	/// MuteParticipantResponse Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   // participantIds come before conferenceId here, the reverse of the order in
	   // MuteParticipantRequest.
	   if (participantIds != null) {
		   foreach (string _elem in participantIds)
		   {
			   xmlWriter.WriteElementString("participantIds", _elem );
		   }
	   }
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));

	}

	public override void DeserializeProperties(String sXML)
	{
		String _sXML = "";
		ArrayList _big106_final = new ArrayList();

		int _n106 = 0;
		_big106_final.Clear();
		_sXML = GetElement(sXML, "participantIds", ref _n106);
		while (_sXML != "")
		{
			String _elem ;
			_elem = _sXML;
			_big106_final.Add(_elem);
			_sXML = GetElement(sXML, "participantIds", ref _n106);
		}
		if (_big106_final.Count > 0)
		{
			participantIds = new String[_big106_final.Count];
			for (int _i107 = 0; _i107 < _big106_final.Count; _i107++)
			{
				participantIds[_i107] = (string)_big106_final[_i107];
			}
		}

		conferenceId = GetElementAsInt(sXML, "conferenceId");

	}

}
// HoldParticipantRequest
public class HoldParticipantRequest : BaseRequest 
{
	/// <summary>
	/// Hold request for a single participant, identified by conferenceId and participantId.
	/// </summary>
	public int conferenceId ;
	public string participantId ;
	public bool holdState ;

	/// <summary>
	/// HoldParticipantRequest Equality test
	/// </summary>
	public static bool operator ==(HoldParticipantRequest lhs, HoldParticipantRequest rhs)
	{
		// we need to take care about (Object)null, since we override == operator
		// if both are null, cast to object comparison will give us correct (by reference) comparison, which is true
		// if one is null, then at least one cast to object will fail
		// if none are null, we use .Equals meothod
		if ((object)lhs == null && (object)rhs == null)
			{
				return true;
			}
		else if ((object)lhs == null || (object)rhs == null)
			{
				return false;
			}
		else
			return lhs.Equals(rhs);
	}

	/// <summary>
	/// HoldParticipantRequest Inequality test
	/// </summary>
	public static bool operator !=(HoldParticipantRequest lhs, HoldParticipantRequest rhs) {
		return (!(lhs == rhs));
	}

	/// <summary>
	/// HoldParticipantRequest Equals test
	/// </summary> 
	public override bool Equals(object obj)
	{
		if (obj as HoldParticipantRequest == null) return false;

		if (!base.Equals(obj)) return false;

		HoldParticipantRequest s = (HoldParticipantRequest)obj;

		if (conferenceId != s.conferenceId) return false;
		if (participantId != s.participantId) return false;
		if (holdState != s.holdState) return false;

		return true;
	}

	/// <summary>
	/// HoldParticipantRequest Class GetHashCode
	/// </summary> 
	public override int GetHashCode() {
		return base.GetHashCode();
	}

	public override void SerializeProperties(XmlTextWriter xmlWriter)
	{
	   xmlWriter.WriteElementString("conferenceId",System.Convert.ToString(conferenceId));
	   xmlWriter.WriteElementString("participantId",participantId);
	   // holdState is always written, so false is sent explicitly rather than left out.
	   WriteBoolElement(xmlWriter, "holdState", holdState);

	}

	public override void DeserializeProperties(String sXML)
	{
	   conferenceId = GetElementAsInt(sXML, "conferenceId");

	   participantId = GetElement(sXML, "participantId");

	   holdState = GetElementAsBool(sXML, "holdState");

	}

}
} // namespace SparkManager
