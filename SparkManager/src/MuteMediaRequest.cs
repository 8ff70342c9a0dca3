/*
 * Requests muting of audio, video or both as a BaseRequest. Each medium has a value and a
 * Specified flag; only flagged media are written, and reading sets each flag from the helper's
 * bExists result. Equals compares values and flags after the base fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class MuteMediaRequest : BaseRequest
	{
		public bool audio;
		public bool audioSpecified;
		public bool video;
		public bool videoSpecified;

		public static bool operator ==( MuteMediaRequest lhs, MuteMediaRequest rhs )
		{
			// Casting to object avoids recursing into this operator.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( MuteMediaRequest lhs, MuteMediaRequest rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as MuteMediaRequest) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			MuteMediaRequest messageObj = (MuteMediaRequest)obj;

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
			// With audioSpecified true, audio false and videoSpecified false, only an audio
			// element holding false is written.
			if( audioSpecified ) WriteBoolElement( xmlWriter, "audio", audio );
			if( videoSpecified ) WriteBoolElement( xmlWriter, "video", video );
		}

		public override void DeserializeProperties( String sXML )
		{
			// The shared flag is copied into audioSpecified before the video read reuses it.
			bool bExists = false;

			audio = GetElementAsBool( sXML, "audio", ref bExists );
			audioSpecified = bExists;

			video = GetElementAsBool( sXML, "video", ref bExists );
			videoSpecified = bExists;
		}
	}
}
