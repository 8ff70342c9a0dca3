/*
 * Returns per-medium int reason codes for an unmute request as a BaseResponse. Each code has a
 * Specified flag that controls whether it is written, and reading fills that flag from the
 * helper's bExists result. Equals checks codes and flags once the base fields match.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class UnMuteMediaResponse : BaseResponse
	{
		public int reasonAudio;
		public bool reasonAudioSpecified;
		public int reasonVideo;
		public bool reasonVideoSpecified;

		public static bool operator ==( UnMuteMediaResponse lhs, UnMuteMediaResponse rhs )
		{
			// Casting both sides to object stops the null tests from calling this operator again.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( UnMuteMediaResponse lhs, UnMuteMediaResponse rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as UnMuteMediaResponse) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			UnMuteMediaResponse messageObj = (UnMuteMediaResponse)obj;

			// Equal codes with differing Specified flags still compare unequal.
			if( reasonAudio != messageObj.reasonAudio ) return false;
			if( reasonAudioSpecified != messageObj.reasonAudioSpecified ) return false;
			if( reasonVideo != messageObj.reasonVideo ) return false;
			if( reasonVideoSpecified != messageObj.reasonVideoSpecified ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Each code is written as text only when its flag is set; an unflagged code is left
			// out whatever its value.
			if( reasonAudioSpecified ) xmlWriter.WriteElementString( "reasonAudio", Convert.ToString(reasonAudio) );
			if( reasonVideoSpecified ) xmlWriter.WriteElementString( "reasonVideo", Convert.ToString(reasonVideo) );
		}

		public override void DeserializeProperties( String sXML )
		{
			// The one local flag is copied into reasonAudioSpecified before reasonVideo's read
			// reuses it.
			bool bExists = false;

			reasonAudio = GetElementAsInt( sXML, "reasonAudio", ref bExists );
			reasonAudioSpecified = bExists;

			reasonVideo = GetElementAsInt( sXML, "reasonVideo", ref bExists );
			reasonVideoSpecified = bExists;
		}

	}
}
