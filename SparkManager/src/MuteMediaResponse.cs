/*
 * Returns per-medium int reason codes for a mute request as a BaseResponse. Each code is paired
 * with a Specified flag that decides whether it is written and that reading sets from the helper's
 * bExists result. Equals compares codes and flags after the base fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class MuteMediaResponse : BaseResponse
	{
		public int reasonAudio;
		public bool reasonAudioSpecified;
		public int reasonVideo;
		public bool reasonVideoSpecified;

		public static bool operator ==( MuteMediaResponse lhs, MuteMediaResponse rhs )
		{
			// Object casts keep these checks from calling this operator recursively.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( MuteMediaResponse lhs, MuteMediaResponse rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as MuteMediaResponse) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			MuteMediaResponse messageObj = (MuteMediaResponse)obj;

			// A matching code with a different Specified flag still makes the objects unequal.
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
			// Codes are written as text only when flagged; reasonVideoSpecified false leaves out
			// reasonVideo even if it holds a nonzero code.
			if( reasonAudioSpecified ) xmlWriter.WriteElementString( "reasonAudio", Convert.ToString(reasonAudio) );
			if( reasonVideoSpecified ) xmlWriter.WriteElementString( "reasonVideo", Convert.ToString(reasonVideo) );
		}

		public override void DeserializeProperties( String sXML )
		{
			bool bExists = false;

			reasonAudio = GetElementAsInt( sXML, "reasonAudio", ref bExists );
			reasonAudioSpecified = bExists;

			reasonVideo = GetElementAsInt( sXML, "reasonVideo", ref bExists );
			reasonVideoSpecified = bExists;
		}

	}
}
