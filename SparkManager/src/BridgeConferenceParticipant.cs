/*
 * Carries one participant of a bridge conference as an XMLObject whose fields map one-to-one to
 * XML elements of the same name. SerializeProperties writes them through an XmlTextWriter, and
 * DeserializeProperties reads them back from an XML string using inherited helpers. Each optional
 * value-type field is paired with a Specified flag. The flag decides whether the element is
 * written, and reading sets the flag from the helper's bExists result. Equality compares every
 * field, flags included, after the base comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class BridgeConferenceParticipant : XMLObject 
	{
		public string bridgeConferenceId;
		public string conferenceBridgeId;
		public string participantId;
		public string participantUserId;
		public string participantName;
		public string participantAddress;
		public string participantDnis;
		public string participantCompany;
		public UInt64 participantDateEntered;
		/// <summary>
		/// Gates the writing of participantDateEntered and is compared in Equals, so two objects
		/// with the same date but different flags are unequal.
		/// </summary>
		public bool participantDateEnteredSpecified;
		public string participantBridgeDialedNumber;
		public bool participantModerator;
		public bool participantModeratorSpecified;
		public bool participantMuted;
		public bool participantMutedSpecified;
		public bool participantOnHold;
		public bool participantOnHoldSpecified;
		public bool participantSelfMuted;
		public bool participantSelfMutedSpecified;
		public bool participantTalking;
		public bool participantTalkingSpecified;
		/// <summary>
		/// Has no Specified flag: it is always written and always read back.
		/// </summary>
		public UInt64 startTime;

		public static bool operator ==( BridgeConferenceParticipant lhs, BridgeConferenceParticipant rhs )
		{
			// The casts to object force reference comparison; writing lhs == null directly would
			// call this operator again and recurse without end.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( BridgeConferenceParticipant lhs, BridgeConferenceParticipant rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			// Rejects null and any object that is not a BridgeConferenceParticipant or subclass
			// before the cast below.
			if( (obj as BridgeConferenceParticipant) == null ) return false;
			// Fields inherited from XMLObject are checked first, so a base mismatch ends the
			// comparison early.
			if( base.Equals( obj ) == false ) return false;

			BridgeConferenceParticipant messageObj = (BridgeConferenceParticipant)obj;

			// String fields compare by value through the string != operator; two nulls count as
			// equal.
			if( bridgeConferenceId != messageObj.bridgeConferenceId ) return false;
			if( conferenceBridgeId != messageObj.conferenceBridgeId ) return false;
			if( participantId != messageObj.participantId ) return false;
			if( participantUserId != messageObj.participantUserId ) return false;
			if( participantName != messageObj.participantName ) return false;
			if( participantAddress != messageObj.participantAddress ) return false;
			if( participantDnis != messageObj.participantDnis ) return false;
			if( participantCompany != messageObj.participantCompany ) return false;
			if( participantDateEntered != messageObj.participantDateEntered ) return false;
			if( participantDateEnteredSpecified != messageObj.participantDateEnteredSpecified ) return false;
			if( participantBridgeDialedNumber != messageObj.participantBridgeDialedNumber ) return false;
			if( participantModerator != messageObj.participantModerator ) return false;
			if( participantModeratorSpecified != messageObj.participantModeratorSpecified ) return false;
			if( participantMuted != messageObj.participantMuted ) return false;
			if( participantMutedSpecified != messageObj.participantMutedSpecified ) return false;
			if( participantOnHold != messageObj.participantOnHold ) return false;
			if( participantOnHoldSpecified != messageObj.participantOnHoldSpecified ) return false;
			if( participantSelfMuted != messageObj.participantSelfMuted ) return false;
			if( participantSelfMutedSpecified != messageObj.participantSelfMutedSpecified ) return false;
			if( participantTalking != messageObj.participantTalking ) return false;
			if( participantTalkingSpecified != messageObj.participantTalkingSpecified ) return false;
			if( startTime != messageObj.startTime ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			// Only the base class hash is used; no field declared here contributes to it.
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Null strings are skipped, so an unset string field produces no element at all.
			if( bridgeConferenceId != null ) xmlWriter.WriteElementString( "bridgeConferenceId", bridgeConferenceId );
			if( conferenceBridgeId != null ) xmlWriter.WriteElementString( "conferenceBridgeId", conferenceBridgeId );
			if( participantId != null ) xmlWriter.WriteElementString( "participantId", participantId );
			if( participantUserId != null ) xmlWriter.WriteElementString( "participantUserId", participantUserId );
			if( participantName != null ) xmlWriter.WriteElementString( "participantName", participantName );
			if( participantAddress != null ) xmlWriter.WriteElementString( "participantAddress", participantAddress );
			if( participantDnis != null ) xmlWriter.WriteElementString( "participantDnis", participantDnis );
			if( participantCompany != null ) xmlWriter.WriteElementString( "participantCompany", participantCompany );
			// Value fields are written only when their Specified flag is set; for example,
			// participantMuted true with participantMutedSpecified false emits no participantMuted
			// element.
			if( participantDateEnteredSpecified ) xmlWriter.WriteElementString( "participantDateEntered", Convert.ToString(participantDateEntered) );
			if( participantBridgeDialedNumber != null ) xmlWriter.WriteElementString( "participantBridgeDialedNumber", participantBridgeDialedNumber );
			if( participantModeratorSpecified ) WriteBoolElement( xmlWriter, "participantModerator", participantModerator );
			if( participantMutedSpecified ) WriteBoolElement( xmlWriter, "participantMuted", participantMuted );
			if( participantOnHoldSpecified ) WriteBoolElement( xmlWriter, "participantOnHold", participantOnHold );
			if( participantSelfMutedSpecified ) WriteBoolElement( xmlWriter, "participantSelfMuted", participantSelfMuted );
			if( participantTalkingSpecified ) WriteBoolElement( xmlWriter, "participantTalking", participantTalking );
			// startTime is written unconditionally, so a default of 0 is still emitted as an
			// element.
			xmlWriter.WriteElementString( "startTime", Convert.ToString(startTime) );
		}

		public override void DeserializeProperties( String sXML )
		{
			// One flag is shared by every optional read; each Specified field is copied from it
			// straight after its own read, before the next call reuses it.
			bool bExists = false;

			// Strings are assigned straight from GetElement, whatever it returns for a missing
			// element.
			bridgeConferenceId = GetElement( sXML, "bridgeConferenceId" );
			conferenceBridgeId = GetElement( sXML, "conferenceBridgeId" );
			participantId = GetElement( sXML, "participantId" );
			participantUserId = GetElement( sXML, "participantUserId" );
			participantName = GetElement( sXML, "participantName" );
			participantAddress = GetElement( sXML, "participantAddress" );
			participantDnis = GetElement( sXML, "participantDnis" );
			participantCompany = GetElement( sXML, "participantCompany" );

			participantDateEntered = GetElementAsULong( sXML, "participantDateEntered", ref bExists );
			participantDateEnteredSpecified = bExists;

			participantBridgeDialedNumber = GetElement( sXML, "participantBridgeDialedNumber" );

			participantModerator = GetElementAsBool( sXML, "participantModerator", ref bExists );
			participantModeratorSpecified = bExists;

			participantMuted = GetElementAsBool( sXML, "participantMuted", ref bExists );
			participantMutedSpecified = bExists;

			participantOnHold = GetElementAsBool( sXML, "participantOnHold", ref bExists );
			participantOnHoldSpecified = bExists;

			participantSelfMuted = GetElementAsBool( sXML, "participantSelfMuted", ref bExists );
			participantSelfMutedSpecified = bExists;

			participantTalking = GetElementAsBool( sXML, "participantTalking", ref bExists );
			participantTalkingSpecified = bExists;

			// Read without a presence flag, matching the unconditional write of startTime.
			startTime = GetElementAsULong( sXML, "startTime" );
		}
	}
}
