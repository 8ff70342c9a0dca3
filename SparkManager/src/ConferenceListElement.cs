/*
 * Holds one record of ids, names, flags, participant ids and video entries as public fields,
 * converts it to and from child XML elements, and compares two records field by field.
 * SerializeProperties writes elements with XmlTextWriter and the inherited WriteBoolElement
 * helper. DeserializeProperties reads the same element names back out of an XML string through the
 * inherited GetElement readers, so the names in the two methods must stay in step for a round trip
 * to keep values. Optional values carry a companion ...Specified flag, or use null for strings.
 * That flag decides whether an element is written and records whether it was found on reading.
 * Repeated participantId and videoInformation elements become arrays, and each videoInformation
 * fragment is parsed by its own VideoInformation object.
 */
namespace SparkManager
{
using System;
using System.Xml;
using System.Collections;

	public class ConferenceListElement : XMLObject
	{

		public int conferenceId;
				
		public int connectionId;
		
		/// <summary>
		/// Each ...Specified flag pairs with the field just above it. SerializeProperties writes
		/// that value only when the flag is true, and DeserializeProperties sets the flag from
		/// whether the element was found, so a real zero or false can be told apart from an absent
		/// element.
		/// </summary>
		public bool connectionIdSpecified;
				
		public int lineAppearanceId;
		
		public bool lineAppearanceIdSpecified;
				
		public string lineAppearanceOwner;
				
		public string bridgeConferenceId;
				
		public string conferenceBridgeId;
				
		public string conferenceName;
				
		public string conferenceDateStarted;
				
		public int conferenceParticipantCount;
		
		public bool conferenceParticipantCountSpecified;
				
		/// <summary>
		/// Written as one participantId element per entry and collected back the same way; it stays
		/// null when nothing has been assigned, and Equals treats null as different from an empty
		/// array.
		/// </summary>
		public string[] participantId;
				
		public bool conferenceMuted;
		
		public bool conferenceMutedSpecified;
				
		public bool conferenceMusicOn;
		
		public bool conferenceMusicOnSpecified;
				
		public bool conferenceLectureOn;
		
		public bool conferenceLectureOnSpecified;
				
		public bool conferenceOperatorHangup;
		
		public bool conferenceOperatorHangupSpecified;
				
		public bool conferenceSecure;
		
		public bool conferenceSecureSpecified;
				
		/// <summary>
		/// Carried as a plain decimal number, while conferenceDateStarted is passed through as text
		/// with no parsing.
		/// </summary>
		public ulong startTime;
				
		public int conferenceState;
				
		public string mediaType;
				
		/// <summary>
		/// These two defaults hold only until DeserializeProperties runs, which always overwrites
		/// both because neither has a Specified flag; both are also always serialized.
		/// </summary>
		public bool remoteSession = false;
		
		public bool outgoing = true;
				
		public ConferenceType.TYPE conferenceType;
				
		/// <summary>
		/// Each non-null entry is serialized inside its own videoInformation element; null entries
		/// are skipped on writing.
		/// </summary>
		public VideoInformation[] videoInformation;
				
		public static bool operator == (ConferenceListElement lhs, ConferenceListElement rhs)
		{
			// Casting to object makes these null tests compare references instead of calling this
			// operator again, which would recurse without end.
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
	
		public static bool operator != (ConferenceListElement lhs, ConferenceListElement rhs)
		{	
			// Defined through == so the two operators can never disagree.
			return ((lhs == rhs) == false);
		}

		public override bool Equals(object obj)
		{
			// A null argument or an object of another type is never equal; the base class
			// comparison then runs before any field declared here is checked.
			if ((obj as ConferenceListElement) == null)
				return (false);
			if (base.Equals(obj) == false)
				return (false);
			
			ConferenceListElement Other = (ConferenceListElement) obj;
			
			if (conferenceId != Other.conferenceId)
				return (false);
						
			if (connectionId != Other.connectionId)
				return (false);
			
			if (connectionIdSpecified != Other.connectionIdSpecified)
				return (false);
						
			if (lineAppearanceId != Other.lineAppearanceId)
				return (false);
			
			if (lineAppearanceIdSpecified != Other.lineAppearanceIdSpecified)
				return (false);
						
			if (Object.Equals(lineAppearanceOwner, Other.lineAppearanceOwner) == false)
				return (false);
						
			if (Object.Equals(bridgeConferenceId, Other.bridgeConferenceId) == false)
				return (false);
						
			if (Object.Equals(conferenceBridgeId, Other.conferenceBridgeId) == false)
				return (false);
						
			if (Object.Equals(conferenceName, Other.conferenceName) == false)
				return (false);
						
			if (Object.Equals(conferenceDateStarted, Other.conferenceDateStarted) == false)
				return (false);
						
			if (conferenceParticipantCount != Other.conferenceParticipantCount)
				return (false);
			
			if (conferenceParticipantCountSpecified != Other.conferenceParticipantCountSpecified)
				return (false);
						
			// Two null arrays count as equal, and a null array never equals a non-null one, not
			// even an empty one. Otherwise the lengths must match and the entries are compared
			// pairwise in order, using Object.Equals so that two null entries match.
			if (participantId == null && Other.participantId != null || participantId != null && Other.participantId == null)
			{
				return (false);
			}
			else
			{
				int i;
				if (participantId != null && Other.participantId != null)
				{
					if (participantId.Length != Other.participantId.Length)
						return (false);
					for (i = 0; i < participantId.Length; ++i)
					{
						if (Object.Equals(participantId[i], Other.participantId[i]) == false)
							return (false);
					}
				}
			}
			
			if (conferenceMuted != Other.conferenceMuted)
				return (false);
			
			if (conferenceMutedSpecified != Other.conferenceMutedSpecified)
				return (false);
				
			if (conferenceMusicOn != Other.conferenceMusicOn)
				return (false);
			
			if (conferenceMusicOnSpecified != Other.conferenceMusicOnSpecified)
				return (false);
				
			if (conferenceLectureOn != Other.conferenceLectureOn)
				return (false);
			
			if (conferenceLectureOnSpecified != Other.conferenceLectureOnSpecified)
				return (false);
							
			if (conferenceOperatorHangup != Other.conferenceOperatorHangup)
				return (false);
			
			if (conferenceOperatorHangupSpecified != Other.conferenceOperatorHangupSpecified)
				return (false);
				
			if (conferenceSecure != Other.conferenceSecure)
				return (false);
			
			if (conferenceSecureSpecified != Other.conferenceSecureSpecified)
				return (false);
			
			if (Object.Equals(startTime, Other.startTime) == false)
				return (false);
						
			if (conferenceState != Other.conferenceState)
				return (false);
						
			if (Object.Equals(mediaType, Other.mediaType) == false)
				return (false);
						
			if (remoteSession != Other.remoteSession)
				return (false);
			
			if (outgoing != Other.outgoing)
				return (false);
						
			if (conferenceType != Other.conferenceType)
				return (false);
								
			if (videoInformation == null && Other.videoInformation != null || videoInformation != null && Other.videoInformation == null)
			{
				return (false);
			}
			else
			{
				int i;
				if (videoInformation != null && Other.videoInformation != null)
				{
					if (videoInformation.Length != Other.videoInformation.Length)
						return (false);
					for (i = 0; i < videoInformation.Length; ++i)
					{
						// For two non-null entries, Object.Equals calls the entry's own Equals, so
						// the VideoInformation comparison decides the result.
						if (Object.Equals(videoInformation[i], Other.videoInformation[i]) == false)
							return (false);
					}
				}
			}
						
			return (true);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	
		/// <summary>
		/// Writes only child elements, into whatever element the caller has open. conferenceId,
		/// startTime, conferenceState, mediaType, remoteSession, outgoing and conferenceType are
		/// written on every call; the rest appear only when their flag is set or their reference is
		/// non-null.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
			if (connectionIdSpecified)
			{
				xmlWriter.WriteElementString("connectionId", System.Convert.ToString(connectionId));
			}
			if (lineAppearanceIdSpecified)
			{
				xmlWriter.WriteElementString("lineAppearanceId", System.Convert.ToString(lineAppearanceId));
			}
			if (lineAppearanceOwner != null)
			{
				xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
			}
			if (bridgeConferenceId != null)
			{
				xmlWriter.WriteElementString("bridgeConferenceId", bridgeConferenceId);
			}
			if (conferenceBridgeId != null)
			{
				xmlWriter.WriteElementString("conferenceBridgeId", conferenceBridgeId);
			}
			if (conferenceName != null)
			{
				xmlWriter.WriteElementString("conferenceName", conferenceName);
			}
			if (conferenceDateStarted != null)
			{
				xmlWriter.WriteElementString("conferenceDateStarted", conferenceDateStarted);
			}
			if (conferenceParticipantCountSpecified)
			{
				xmlWriter.WriteElementString("conferenceParticipantCount", System.Convert.ToString(conferenceParticipantCount));
			}
			// An array holding three ids yields three sibling participantId elements, which the
			// repeated search in DeserializeProperties gathers back in the same order.
			if (participantId != null)
			{
				foreach (string s in participantId)
				{
					xmlWriter.WriteElementString("participantId", s);
				}
			}
			if (conferenceMutedSpecified)
			{
				WriteBoolElement(xmlWriter, "conferenceMuted", conferenceMuted);
			}
			if (conferenceMusicOnSpecified)
			{
				WriteBoolElement(xmlWriter, "conferenceMusicOn", conferenceMusicOn);
			}
			if (conferenceLectureOnSpecified)
			{
				WriteBoolElement(xmlWriter, "conferenceLectureOn", conferenceLectureOn);
			}
			if (conferenceOperatorHangupSpecified)
			{
				WriteBoolElement(xmlWriter, "conferenceOperatorHangup", conferenceOperatorHangup);
			}
			if (conferenceSecureSpecified)
			{
				WriteBoolElement(xmlWriter, "conferenceSecure", conferenceSecure);
			}
			xmlWriter.WriteElementString("startTime", System.Convert.ToString(startTime));
			xmlWriter.WriteElementString("conferenceState", System.Convert.ToString(conferenceState));
			xmlWriter.WriteElementString("mediaType", mediaType);
			WriteBoolElement(xmlWriter, "remoteSession", remoteSession);
			WriteBoolElement(xmlWriter, "outgoing", outgoing);
			// The enum travels by name: GetNameFromType here, and ConferenceType.GetTypeFromName
			// when reading.
			xmlWriter.WriteElementString("conferenceType", ConferenceType.GetNameFromType(conferenceType));
			if (videoInformation != null)
			{
				foreach (VideoInformation v in videoInformation)
				{
					if (v == null)
						continue;
					// The entry's SerializeProperties is called between the start and end calls so
					// that its children land inside this wrapper, matching how
					// DeserializeProperties hands each wrapper's content to a new
					// VideoInformation.
					xmlWriter.WriteStartElement(null, "videoInformation", null);
					v.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
		}
	
		/// <summary>
		/// Every scalar field is assigned on each call. The two arrays are replaced only when at
		/// least one matching element is found; otherwise they keep whatever value they had before.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			int iIndex;
			String sTemp = "";
			ArrayList participantIdArray = new ArrayList();
			bool bFound = false;
			
			conferenceId = GetElementAsInt(sXML, "conferenceId");
			// bFound is shared by every optional read and overwritten by each call, so each
			// Specified flag must be copied straight after its own call and before the next read.
			connectionId = GetElementAsInt(sXML, "connectionId", ref bFound);
			connectionIdSpecified = bFound;
			lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId", ref bFound);
			lineAppearanceIdSpecified = bFound;
			lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");
			bridgeConferenceId = GetElement(sXML, "bridgeConferenceId");
			conferenceBridgeId = GetElement(sXML, "conferenceBridgeId");
			conferenceName = GetElement(sXML, "conferenceName");
			conferenceDateStarted = GetElement(sXML, "conferenceDateStarted");
			conferenceParticipantCount = GetElementAsInt(sXML, "conferenceParticipantCount", ref bFound);
			conferenceParticipantCountSpecified = bFound;
			// If the element is missing from the document then we have to terminate the search
			// at the end of the document otherwise we will never stop trying to find it.
			iIndex = 0;
			participantIdArray.Clear();
			// iIndex goes in by reference, so each call continues from the index the previous call
			// left, and an empty result ends the loop. For example, with two participantId
			// elements the list gets two additions, and the third call returns an empty string.
			sTemp = GetElement(sXML, "participantId", ref iIndex);
			while (sTemp != "")
			{
				String localSTemp = sTemp;
				participantIdArray.Add(localSTemp);
				sTemp = GetElement(sXML, "participantId", ref iIndex);
			}
			// Copies the ArrayList into a typed array; with no matches, participantId is not
			// assigned at all.
			if (participantIdArray.Count > 0)
			{
				participantId = new String[participantIdArray.Count];
				for (int i = 0; i < participantIdArray.Count; i++)
				{
					participantId[i] = (String)participantIdArray[i];
				}
			}
			conferenceMuted = GetElementAsBool(sXML, "conferenceMuted", ref bFound);
			conferenceMutedSpecified = bFound;
			conferenceMusicOn = GetElementAsBool(sXML, "conferenceMusicOn", ref bFound);
			conferenceMusicOnSpecified = bFound;
			conferenceLectureOn = GetElementAsBool(sXML, "conferenceLectureOn", ref bFound);
			conferenceLectureOnSpecified = bFound;
			conferenceOperatorHangup = GetElementAsBool(sXML, "conferenceOperatorHangup", ref bFound);
			conferenceOperatorHangupSpecified = bFound;
			conferenceSecure = GetElementAsBool(sXML, "conferenceSecure", ref bFound);
			conferenceSecureSpecified = bFound;
			// startTime, conferenceState, mediaType, remoteSession and outgoing are read without a
			// found flag, so each is assigned whatever the reader returns.
			startTime = GetElementAsULong(sXML, "startTime");
			conferenceState = GetElementAsInt(sXML, "conferenceState");
			mediaType = GetElement(sXML, "mediaType");
			remoteSession = GetElementAsBool(sXML, "remoteSession");
			outgoing = GetElementAsBool(sXML, "outgoing");
			conferenceType = ConferenceType.GetTypeFromName(GetElement(sXML, "conferenceType"));
			// If the element is missing from the document then we have to terminate the search
			// at the end of the document otherwise we will never stop trying to find it.
			iIndex = 0;
			// The same list is cleared and reused to gather VideoInformation objects, and the cast
			// below relies on it holding only that type from here on.
			participantIdArray.Clear();
			sTemp = GetElement(sXML, "videoInformation", ref iIndex);
			while (sTemp != "")
			{
				VideoInformation videoInfo = new VideoInformation();
				// Each fragment found by the search is parsed by a fresh VideoInformation, which
				// mirrors the nested write in SerializeProperties.
				videoInfo.DeserializeProperties(sTemp);
				participantIdArray.Add(videoInfo);
				sTemp = GetElement(sXML, "videoInformation", ref iIndex);
			}
			if (participantIdArray.Count > 0)
			{
				videoInformation = new VideoInformation[participantIdArray.Count];
				for (int i = 0; i < participantIdArray.Count; i++)
				{
					videoInformation[i] = (VideoInformation) participantIdArray[i];
				}
			}
		}
	}
}
