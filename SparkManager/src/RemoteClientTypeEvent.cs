/*
 * Carries the remote client kind as a BaseMessage, stored as a RemoteClientType.TYPE and sent as
 * its name in a remoteClientType element; Equals checks that value after the base fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class RemoteClientTypeEvent : BaseMessage
	{
		public RemoteClientType.TYPE remoteClientType;

		public static bool operator ==( RemoteClientTypeEvent lhs, RemoteClientTypeEvent rhs )
		{
			// The casts to object keep these checks from calling this operator again.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( RemoteClientTypeEvent lhs, RemoteClientTypeEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as RemoteClientTypeEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			RemoteClientTypeEvent messageObj = (RemoteClientTypeEvent)obj;

			if( remoteClientType != messageObj.remoteClientType ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// UNDEFINED is written as an empty string, because GetNameFromType names only VDI and
			// LYNC.
			xmlWriter.WriteElementString( "remoteClientType", RemoteClientType.GetNameFromType( remoteClientType ) );
		}

		public override void DeserializeProperties( String sXML )
		{
			// Text other than VDI or LYNC is read back as UNDEFINED.
			remoteClientType = RemoteClientType.GetTypeFromName( GetElement( sXML, "remoteClientType" ) );
		}
	}
}
