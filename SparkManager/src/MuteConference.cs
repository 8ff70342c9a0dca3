/*
 * Defines a request that carries a conferenceId and a muteState flag, and a response with no
 * fields of its own; each class gives value equality through Equals, with == and != built on it.
 * The request writes both values as child elements on every call and reads both back by name
 * without Specified flags, so both fields are always assigned when reading.
 */
namespace SparkManager
{
using System;
using System.Xml;
	
	public class MuteConferenceRequest : BaseRequest
	{
		public int conferenceId;
				
		public bool muteState;
				
		public static bool operator == (MuteConferenceRequest lhs, MuteConferenceRequest rhs)
		{
			// Casting to object keeps these null checks from re-entering this operator.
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
	
		public static bool operator != (MuteConferenceRequest lhs, MuteConferenceRequest rhs)
		{	
			return ((lhs == rhs) == false);
		}

		public override bool Equals(object obj)
		{
			if ((obj as MuteConferenceRequest) == null)
				return (false);
			if (base.Equals(obj) == false)
				return (false);
			
			MuteConferenceRequest Other = (MuteConferenceRequest) obj;
			
			if (conferenceId != Other.conferenceId)
				return (false);
						
			if (muteState != Other.muteState)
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
			WriteBoolElement(xmlWriter, "muteState", muteState);
		}
	
		public override void DeserializeProperties(string sXML)
		{
			conferenceId = GetElementAsInt(sXML, "conferenceId");
			muteState = GetElementAsBool(sXML, "muteState");
		}
	}

	/// <summary>
	/// Declares no fields and no serialization overrides, so its equality comes down to a type
	/// check plus the base class comparison.
	/// </summary>
	public class MuteConferenceResponse : BaseResponse
	{

				
		public static bool operator == (MuteConferenceResponse lhs, MuteConferenceResponse rhs)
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
	
		public static bool operator != (MuteConferenceResponse lhs, MuteConferenceResponse rhs)
		{	
			return ((lhs == rhs) == false);
		}

		public override bool Equals(object obj)
		{
			if ((obj as MuteConferenceResponse) == null)
				return (false);
			if (base.Equals(obj) == false)
				return (false);
			
			MuteConferenceResponse Other = (MuteConferenceResponse) obj;
						
			return (true);
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
