/*
 * Requests unmuting of audio, video or both as a BaseRequest, in the same shape as the mute
 * request. Each medium has a value and a Specified flag; only flagged media become elements, and
 * reading sets the flags from the helper's bExists result. Equals compares all four fields after
 * the base.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class UnMuteMediaRequest : BaseRequest
	{
		public bool audio;
		public bool audioSpecified;
		public bool video;
		public bool videoSpecified;

		public static bool operator ==( UnMuteMediaRequest lhs, UnMuteMediaRequest rhs )
		{
			// Reference checks through object casts prevent this operator from re-entering itself.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( UnMuteMediaRequest lhs, UnMuteMediaRequest rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as UnMuteMediaRequest) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			UnMuteMediaRequest messageObj = (UnMuteMediaRequest)obj;

			if( audio != messageObj.audio ) return false;
			if( audioSpecified != messageObj.audioSpecified ) return false;
			if( video != messageObj.video ) return false;
			if( videoSpecified != messageObj.videoSpecified ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// For example, videoSpecified true with video true and audioSpecified false writes
			// only a video element set to true.
			if( audioSpecified ) WriteBoolElement( xmlWriter, "audio", audio );
			if( videoSpecified ) WriteBoolElement( xmlWriter, "video", video );
		}

		public override void DeserializeProperties( String sXML )
		{
			// audioSpecified takes the shared flag before the video read can change it.
			bool bExists = false;

			audio = GetElementAsBool( sXML, "audio", ref bExists );
			audioSpecified = bExists;

			video = GetElementAsBool( sXML, "video", ref bExists );
			videoSpecified = bExists;
		}
	}
}
