/*
 * Carries four strings for an inbound presence subscription, userId, userURI, userDisplayName and
 * resourceURI, as a BaseMessage. Each maps to an element of the same name for serialization and is
 * compared by value in Equals after the base fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class InboundPresenceSubscriptionEvent : BaseMessage
	{
		public string userId;
		public string userURI;
		public string userDisplayName;
		public string resourceURI;

		public static bool operator ==( InboundPresenceSubscriptionEvent lhs, InboundPresenceSubscriptionEvent rhs )
		{
			// Object casts make these reference checks, avoiding a recursive call to this
			// operator.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( InboundPresenceSubscriptionEvent lhs, InboundPresenceSubscriptionEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as InboundPresenceSubscriptionEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			InboundPresenceSubscriptionEvent messageObj = (InboundPresenceSubscriptionEvent)obj;

			// The string != operator compares contents; null equals null but not an empty string.
			if( userId != messageObj.userId ) return false;
			if( userURI != messageObj.userURI ) return false;
			if( userDisplayName != messageObj.userDisplayName ) return false;
			if( resourceURI != messageObj.resourceURI ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// No null checks guard these writes, so each of the four elements is written whatever
			// its field holds.
			xmlWriter.WriteElementString( "userId", userId );
			xmlWriter.WriteElementString( "userURI", userURI );
			xmlWriter.WriteElementString( "userDisplayName", userDisplayName );
			xmlWriter.WriteElementString( "resourceURI", resourceURI );
		}

		public override void DeserializeProperties( String sXML )
		{
			// Each field is overwritten with what GetElement returns, so earlier values do not
			// survive a read.
			userId = GetElement( sXML, "userId" );
			userURI = GetElement( sXML, "userURI" );
			userDisplayName = GetElement( sXML, "userDisplayName" );
			resourceURI = GetElement( sXML, "resourceURI" );
		}

	}
}
