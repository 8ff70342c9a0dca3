/*
 * Wraps one boolean statusCode in a BaseMessage, read and written as a statusCode element and
 * compared in Equals after base equality holds.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class VoiceMessagingEnableEvent : BaseMessage
	{
		public bool statusCode;

		public static bool operator ==( VoiceMessagingEnableEvent lhs, VoiceMessagingEnableEvent rhs )
		{
			// Object casts turn these into reference checks rather than recursive operator calls.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( VoiceMessagingEnableEvent lhs, VoiceMessagingEnableEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as VoiceMessagingEnableEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			VoiceMessagingEnableEvent messageObj = (VoiceMessagingEnableEvent)obj;

			if( statusCode != messageObj.statusCode ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// No Specified flag exists, so statusCode is written every time.
			WriteBoolElement( xmlWriter, "statusCode", statusCode );
		}

		public override void DeserializeProperties( String sXML )
		{
			statusCode = GetElementAsBool( sXML, "statusCode" );
		}

	}
}
