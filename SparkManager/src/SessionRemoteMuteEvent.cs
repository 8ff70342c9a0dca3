/*
 * Reports remote mute state for a session as a BaseMessage. connectionId and sessionId are ints
 * that are always written and read. audioMuted and videoMuted are optional: each is written only
 * when its Specified flag is set, and reading sets those flags from the helper's bExists result.
 * Equals compares all six fields after the base fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class SessionRemoteMuteEvent : BaseMessage
	{
		public int connectionId;
		public int sessionId;
		public bool audioMuted;
		public bool audioMutedSpecified;
		public bool videoMuted;
		public bool videoMutedSpecified;

		public static bool operator ==( SessionRemoteMuteEvent lhs, SessionRemoteMuteEvent rhs )
		{
			// Object casts keep this from recursing into the operator.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( SessionRemoteMuteEvent lhs, SessionRemoteMuteEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as SessionRemoteMuteEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			SessionRemoteMuteEvent messageObj = (SessionRemoteMuteEvent)obj;

			if( connectionId != messageObj.connectionId ) return false;
			if( sessionId != messageObj.sessionId ) return false;
			if( audioMuted != messageObj.audioMuted ) return false;
			if( audioMutedSpecified != messageObj.audioMutedSpecified ) return false;
			if( videoMuted != messageObj.videoMuted ) return false;
			if( videoMutedSpecified != messageObj.videoMutedSpecified ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Ids are always written, so 0 is emitted as an element even when never assigned.
			xmlWriter.WriteElementString( "connectionId", Convert.ToString(connectionId) );
			xmlWriter.WriteElementString( "sessionId", Convert.ToString(sessionId) );
			if( audioMutedSpecified ) WriteBoolElement( xmlWriter, "audioMuted", audioMuted );
			if( videoMutedSpecified ) WriteBoolElement( xmlWriter, "videoMuted", videoMuted );
		}

		public override void DeserializeProperties( String sXML )
		{
			// The shared flag is copied to audioMutedSpecified before the video read reuses it.
			bool bExists = false;

			// Ids are read without a presence flag, matching their unconditional write.
			connectionId = GetElementAsInt( sXML, "connectionId" );
			sessionId = GetElementAsInt( sXML, "sessionId" );

			audioMuted = GetElementAsBool( sXML, "audioMuted", ref bExists );
			audioMutedSpecified = bExists;

			videoMuted = GetElementAsBool( sXML, "videoMuted", ref bExists );
			videoMutedSpecified = bExists;
		}
	}
}
