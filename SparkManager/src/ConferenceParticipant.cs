/*
 * Holds one participant's record as public fields, converts it to and from child XML elements, and
 * gives it value equality through Equals, with == and != built on top. SerializeProperties skips
 * null strings and skips optional values whose ...Specified flag is false, but it always writes
 * localUser and participationState. DeserializeProperties reads each element back by name and sets
 * each flag from whether its element was found. startTime is the only DateTime field: it is
 * written as UTC text and parsed back with DateTime.Parse, while participantDateEntered travels as
 * a plain number.
 */
namespace SparkManager
{
using System;
using System.Xml;

	public class ConferenceParticipant : XMLObject
	{
		
		public string conferenceURI;
				
		public string conferenceBridgeId;
				
		public string participantId;
				
		public string participantUserId;
				
		public string participantName;
				
		public string participantAddress;
				
		public string participantDnis;
				
		public string participantCompany;
				
		public ulong participantDateEntered;
		
		/// <summary>
		/// Each ...Specified flag pairs with the field above it and decides whether that value is
		/// written. It is filled from the found result when reading, and Equals compares it as well
		/// as the value.
		/// </summary>
		public bool participantDateEnteredSpecified;
		
		public string participantBridgeDialedNumber;
				
		public bool participantModerator;
		
		public bool participantModeratorSpecified;

		/// <summary>
		/// Defaults to false and has no Specified flag, so it is always written and always
		/// overwritten on reading.
		/// </summary>
		public bool localUser = false;
				
		public bool participantAudioMuted;
		
		public bool participantAudioMutedSpecified;
				
		public bool participantVideoMuted;
		
		public bool participantVideoMutedSpecified;
				
		public bool participantOnHold;
		
		public bool participantOnHoldSpecified;
				
		public bool participantHasVideo;
		
		public bool participantHasVideoSpecified;
				
		public bool participantSelfMuted;
		
		public bool participantSelfMutedSpecified;
				
		/// <summary>
		/// These unsigned ids are read through GetElementAsUInt; the paired flag, not a zero value,
		/// marks whether an id was present.
		/// </summary>
		public uint participantVideoId;
		
		public bool participantVideoIdSpecified;
				
		public uint participantAudioId;
		
		public bool participantAudioIdSpecified;
				
		public bool participantTalking;
		
		public bool participantTalkingSpecified;
				
		/// <summary>
		/// Written by name through ConferenceParticipationState.GetNameFromType and read back with
		/// GetTypeFromName; it has no Specified flag, so it is always sent.
		/// </summary>
		public ConferenceParticipationState.TYPE participationState;
				
		/// <summary>
		/// On the wire this is UTC text holding whole seconds only, so any fraction of a second
		/// does not survive a round trip.
		/// </summary>
		public System.DateTime startTime;
		
		public bool startTimeSpecified;
				
		public bool webConferenceJoined;
		
		public bool webConferenceJoinedSpecified;
				
		public bool isPresenter;
		
		public bool isPresenterSpecified;

		public static bool operator == (ConferenceParticipant lhs, ConferenceParticipant rhs)
		{
			// The object casts keep these null checks as reference tests instead of calling this
			// same operator again.
			if ((object)lhs == null && (object)rhs == null)
			{
				return (true);
			}
			else if ((object)lhs == null || (object)rhs == null)
			{
				return (false);
			}
			else
			{
				return (lhs.Equals(rhs));
			}
		}
	
		public static bool operator != (ConferenceParticipant lhs, ConferenceParticipant rhs)
		{	
			// Built on == so that != is always its exact negation.
			return ((lhs == rhs) == false);
		}

		public override bool Equals(object obj)
		{
			// Rejects null and other types first, then requires the base class comparison to pass
			// before checking the fields here.
			if ((obj as ConferenceParticipant) == null)
				return (false);
			if (base.Equals(obj) == false)
				return (false);
			
			ConferenceParticipant Other = (ConferenceParticipant) obj;
			
			if (Object.Equals(conferenceURI, Other.conferenceURI) == false)
				return (false);
						
			if (Object.Equals(conferenceBridgeId, Other.conferenceBridgeId) == false)
				return (false);
						
			if (Object.Equals(participantId, Other.participantId) == false)
				return (false);
						
			if (Object.Equals(participantUserId, Other.participantUserId) == false)
				return (false);
						
			if (Object.Equals(participantName, Other.participantName) == false)
				return (false);
						
			if (Object.Equals(participantAddress, Other.participantAddress) == false)
				return (false);
						
			if (Object.Equals(participantDnis, Other.participantDnis) == false)
				return (false);
						
			if (Object.Equals(participantCompany, Other.participantCompany) == false)
				return (false);
								
			if (participantDateEntered != Other.participantDateEntered)
				return (false);
			
			// Value and flag are compared separately, so two records with the same number, one
			// flagged present and one absent, are unequal.
			if (participantDateEnteredSpecified != Other.participantDateEnteredSpecified)
				return (false);
						
			if (Object.Equals(participantBridgeDialedNumber, Other.participantBridgeDialedNumber) == false)
				return (false);
								
			if (participantModerator != Other.participantModerator)
				return (false);
			
			if (participantModeratorSpecified != Other.participantModeratorSpecified)
				return (false);
			
			// localUser has no flag, so only its value takes part.
			if (localUser != Other.localUser)
				return (false);
								
			if (participantAudioMuted != Other.participantAudioMuted)
				return (false);
			
			if (participantAudioMutedSpecified != Other.participantAudioMutedSpecified)
				return (false);
				
			if (participantVideoMuted != Other.participantVideoMuted)
				return (false);
			
			if (participantVideoMutedSpecified != Other.participantVideoMutedSpecified)
				return (false);
				
			if (participantOnHold != Other.participantOnHold)
				return (false);
			
			if (participantOnHoldSpecified != Other.participantOnHoldSpecified)
				return (false);
			
			if (participantHasVideo != Other.participantHasVideo)
				return (false);
			
			if (participantHasVideoSpecified != Other.participantHasVideoSpecified)
				return (false);
							
			if (participantSelfMuted != Other.participantSelfMuted)
				return (false);
			
			if (participantSelfMutedSpecified != Other.participantSelfMutedSpecified)
				return (false);
			
			if (participantVideoId != Other.participantVideoId)
				return (false);
			
			if (participantVideoIdSpecified != Other.participantVideoIdSpecified)
				return (false);
				
			if (participantAudioId != Other.participantAudioId)
				return (false);
			
			if (participantAudioIdSpecified != Other.participantAudioIdSpecified)
				return (false);
			
			if (participantTalking != Other.participantTalking)
				return (false);
			
			if (participantTalkingSpecified != Other.participantTalkingSpecified)
				return (false);
			
			if (participationState != Other.participationState)
				return (false);
			
			// DateTime equality compares ticks, so a value that lost its fractional seconds
			// through XML no longer equals the original.
			if (Object.Equals(startTime, Other.startTime) == false)
				return (false);			
			
			if (startTimeSpecified != Other.startTimeSpecified)
				return (false);
			
			if (webConferenceJoined != Other.webConferenceJoined)
				return (false);
			
			if (webConferenceJoinedSpecified != Other.webConferenceJoinedSpecified)
				return (false);
			
			if (isPresenter != Other.isPresenter)
				return (false);
			
			if (isPresenterSpecified != Other.isPresenterSpecified)
				return (false);
								
			return (true);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (conferenceURI != null)
			{
				xmlWriter.WriteElementString("conferenceURI", conferenceURI);
			}
			if (conferenceBridgeId != null)
			{
				xmlWriter.WriteElementString("conferenceBridgeId", conferenceBridgeId);
			}
			if (participantId != null)
			{
				xmlWriter.WriteElementString("participantId", participantId);
			}
			if (participantUserId != null)
			{
				xmlWriter.WriteElementString("participantUserId", participantUserId);
			}
			if (participantName != null)
			{
				xmlWriter.WriteElementString("participantName", participantName);
			}
			if (participantAddress != null)
			{
				xmlWriter.WriteElementString("participantAddress", participantAddress);
			}
			if (participantDnis != null)
			{
				xmlWriter.WriteElementString("participantDnis", participantDnis);
			}
			if (participantCompany != null)
			{
				xmlWriter.WriteElementString("participantCompany", participantCompany);
			}
			if (participantDateEnteredSpecified)
			{
				// The raw ulong is written as decimal text with no date formatting, unlike
				// startTime further down.
				xmlWriter.WriteElementString("participantDateEntered", System.Convert.ToString(participantDateEntered));
			}
			if (participantBridgeDialedNumber != null)
			{
				xmlWriter.WriteElementString("participantBridgeDialedNumber", participantBridgeDialedNumber);
			}
			if (participantModeratorSpecified)
			{
				WriteBoolElement(xmlWriter, "participantModerator", participantModerator);
			}
			WriteBoolElement(xmlWriter, "localUser", localUser);
			if (participantAudioMutedSpecified)
			{
				WriteBoolElement(xmlWriter, "participantAudioMuted", participantAudioMuted);
			}
			if (participantVideoMutedSpecified)
			{
				WriteBoolElement(xmlWriter, "participantVideoMuted", participantVideoMuted);
			}
			if (participantOnHoldSpecified)
			{
				WriteBoolElement(xmlWriter, "participantOnHold", participantOnHold);
			}
			if (participantHasVideoSpecified)
			{
				WriteBoolElement(xmlWriter, "participantHasVideo", participantHasVideo);
			}
			if (participantSelfMutedSpecified)
			{
				WriteBoolElement(xmlWriter, "participantSelfMuted", participantSelfMuted);
			}
			if (participantVideoIdSpecified)
			{
				xmlWriter.WriteElementString("participantVideoId", System.Convert.ToString(participantVideoId));
			}
			if (participantAudioIdSpecified)
			{
				xmlWriter.WriteElementString("participantAudioId", System.Convert.ToString(participantAudioId));
			}
			if (participantTalkingSpecified)
			{
				WriteBoolElement(xmlWriter, "participantTalking", participantTalking);
			}
			xmlWriter.WriteElementString("participationState", ConferenceParticipationState.GetNameFromType(participationState));
			if (startTimeSpecified)
			{
				// ToUniversalTime treats a Local or Unspecified value as local time and converts
				// it to UTC. The custom format then keeps whole seconds and appends a literal Z,
				// so a UTC time of 14:30:05.750 is written with the time part 14:30:05Z.
				xmlWriter.WriteElementString("startTime", startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"));
			}
			if (webConferenceJoinedSpecified)
			{
				WriteBoolElement(xmlWriter, "webConferenceJoined", webConferenceJoined);
			}
			if (isPresenterSpecified)
			{
				WriteBoolElement(xmlWriter, "isPresenter", isPresenter);
			}
		}
	
		/// <summary>
		/// Every read that takes bFound overwrites it, so each Specified flag is copied straight
		/// after its own call and before the next read changes it.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{	
			bool bFound = false;
			
			conferenceURI = GetElement(sXML, "conferenceURI");
			conferenceBridgeId = GetElement(sXML, "conferenceBridgeId");
			participantId = GetElement(sXML, "participantId");
			participantUserId = GetElement(sXML, "participantUserId");
			participantName = GetElement(sXML, "participantName");
			participantAddress = GetElement(sXML, "participantAddress");
			participantDnis = GetElement(sXML, "participantDnis");
			participantCompany = GetElement(sXML, "participantCompany");
			participantDateEntered = GetElementAsULong(sXML, "participantDateEntered", ref bFound);
			participantDateEnteredSpecified = bFound;
			participantBridgeDialedNumber = GetElement(sXML, "participantBridgeDialedNumber");
			participantModerator = GetElementAsBool(sXML, "participantModerator", ref bFound);
			participantModeratorSpecified = bFound;
			localUser = GetElementAsBool(sXML, "localUser");
			participantAudioMuted = GetElementAsBool(sXML, "participantAudioMuted", ref bFound);
			participantAudioMutedSpecified = bFound;
			participantVideoMuted = GetElementAsBool(sXML, "participantVideoMuted", ref bFound);
			participantVideoMutedSpecified = bFound;
			participantOnHold = GetElementAsBool(sXML, "participantOnHold", ref bFound);
			participantOnHoldSpecified = bFound;
			participantHasVideo = GetElementAsBool(sXML, "participantHasVideo", ref bFound);
			participantHasVideoSpecified = bFound;
			participantSelfMuted = GetElementAsBool(sXML, "participantSelfMuted", ref bFound);
			participantSelfMutedSpecified = bFound;
			participantVideoId = GetElementAsUInt(sXML, "participantVideoId", ref bFound);
			participantVideoIdSpecified = bFound;
			participantAudioId = GetElementAsUInt(sXML, "participantAudioId", ref bFound);
			participantAudioIdSpecified = bFound;
			participantTalking = GetElementAsBool(sXML, "participantTalking", ref bFound);
			participantTalkingSpecified = bFound;
			participationState = ConferenceParticipationState.GetTypeFromName(GetElement(sXML, "participationState"));
			
			// The string reader reports presence in bFound. An absent element and empty text both
			// leave startTimeSpecified false and leave startTime with its previous value.
			String temp = GetElement(sXML, "startTime", ref bFound);
			if (temp == "" || !bFound)
			{
				startTimeSpecified = false;
			}
			else
			{
				// DateTime.Parse throws FormatException for text it cannot read, and that
				// exception leaves this method with the later fields unread. For text ending in Z,
				// it returns the moment converted to local time.
				startTime = System.DateTime.Parse(temp);
				startTimeSpecified = true;
			}
			
			webConferenceJoined = GetElementAsBool(sXML, "webConferenceJoined", ref bFound);
			webConferenceJoinedSpecified = bFound;
			isPresenter = GetElementAsBool(sXML, "isPresenter", ref bFound);
			isPresenterSpecified = bFound;
		}
	}
}
