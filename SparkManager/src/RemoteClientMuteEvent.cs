/*
 * Carries one mute action as a BaseMessage, stored as a RemoteClientAction.TYPE and sent as its
 * name in a muteAction element; Equals adds that value to the base comparison.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class RemoteClientMuteEvent : BaseMessage
	{
		public RemoteClientAction.TYPE muteAction;

		public static bool operator ==( RemoteClientMuteEvent lhs, RemoteClientMuteEvent rhs )
		{
			// Object casts stop these null checks from re-entering this operator.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( RemoteClientMuteEvent lhs, RemoteClientMuteEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as RemoteClientMuteEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			RemoteClientMuteEvent messageObj = (RemoteClientMuteEvent)obj;

			if( muteAction != messageObj.muteAction ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// UNDEFINED is written as an empty string, since GetNameFromType has no name for it.
			xmlWriter.WriteElementString( "muteAction", RemoteClientAction.GetNameFromType( muteAction ) );
		}

		public override void DeserializeProperties( String sXML )
		{
			// Any text other than MUTE or UNMUTE becomes UNDEFINED.
			muteAction = RemoteClientAction.GetTypeFromName( GetElement( sXML, "muteAction" ) );
		}
	}
}
