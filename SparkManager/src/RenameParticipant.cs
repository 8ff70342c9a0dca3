/*
 * Defines a request that carries conferenceId, participantId and name, and a response that echoes
 * participantId and conferenceId. Both classes give value equality through Equals, with == and !=
 * layered on it. Each class writes every field as a child element on every call and then reads
 * each one back by element name. No field here has a Specified flag and the strings are written
 * without a null check, unlike the optional fields of the conference and participant classes.
 */
namespace SparkManager
{
using System;
using System.Xml;
	
	public class RenameParticipantRequest : BaseRequest
	{
		public int conferenceId;
				
		public string participantId;
				
		public string name;
				
		public static bool operator == (RenameParticipantRequest lhs, RenameParticipantRequest rhs)
		{
			// The object casts test references directly rather than calling this operator
			// recursively.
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
	
		public static bool operator != (RenameParticipantRequest lhs, RenameParticipantRequest rhs)
		{	
			return ((lhs == rhs) == false);
		}

		public override bool Equals(object obj)
		{
			if ((obj as RenameParticipantRequest) == null)
				return (false);
			if (base.Equals(obj) == false)
				return (false);
			
			RenameParticipantRequest Other = (RenameParticipantRequest) obj;
			
			if (conferenceId != Other.conferenceId)
				return (false);
						
			// Object.Equals lets two null strings match, while a null never matches a non-null
			// string.
			if (Object.Equals(participantId, Other.participantId) == false)
				return (false);
						
			if (Object.Equals(name, Other.name) == false)
				return (false);
						
			return (true);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
			xmlWriter.WriteElementString("participantId", participantId);
			xmlWriter.WriteElementString("name", name);
		}
	
		public override void DeserializeProperties(string sXML)
		{
			conferenceId = GetElementAsInt(sXML, "conferenceId");
			participantId = GetElement(sXML, "participantId");
			name = GetElement(sXML, "name");
		}
	}

	public class RenameParticipantResponse : BaseResponse
	{
				
		public string participantId;
				
		public int conferenceId;
						
		public static bool operator == (RenameParticipantResponse lhs, RenameParticipantResponse rhs)
		{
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
	
		public static bool operator != (RenameParticipantResponse lhs, RenameParticipantResponse rhs)
		{	
			return ((lhs == rhs) == false);
		}

		public override bool Equals(object obj)
		{
			if ((obj as RenameParticipantResponse) == null)
				return (false);
			if (base.Equals(obj) == false)
				return (false);
			
			RenameParticipantResponse Other = (RenameParticipantResponse) obj;
			
			if (Object.Equals(participantId, Other.participantId) == false)
				return (false);
						
			if (conferenceId != Other.conferenceId)
				return (false);
						
			return (true);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// The response writes participantId before conferenceId, the reverse of the request's
			// order, and reads them back by name.
			xmlWriter.WriteElementString("participantId", participantId);
			xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
		}
	
		public override void DeserializeProperties(string sXML)
		{
			participantId = GetElement(sXML, "participantId");
			conferenceId = GetElementAsInt(sXML, "conferenceId");
		}
	}
}
