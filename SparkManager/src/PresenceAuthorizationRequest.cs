/*
 * Sends an accept flag for a userId and resourceURI as a BaseRequest. All three fields are always
 * written and read, with no Specified flags, and all three are compared in Equals after the base
 * fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class PresenceAuthorizationRequest : BaseRequest
	{
		public string userId;
		public string resourceURI;
		public bool accept;

		public static bool operator ==( PresenceAuthorizationRequest lhs, PresenceAuthorizationRequest rhs )
		{
			// Object casts prevent this operator from calling itself.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( PresenceAuthorizationRequest lhs, PresenceAuthorizationRequest rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as PresenceAuthorizationRequest) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			PresenceAuthorizationRequest messageObj = (PresenceAuthorizationRequest)obj;

			if( userId != messageObj.userId ) return false;
			if( resourceURI != messageObj.resourceURI ) return false;
			if( accept != messageObj.accept ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Strings are written with no null check, and accept is always written, false
			// included.
			xmlWriter.WriteElementString( "userId", userId );
			xmlWriter.WriteElementString( "resourceURI", resourceURI );
			WriteBoolElement( xmlWriter, "accept", accept );
		}

		public override void DeserializeProperties( String sXML )
		{
			// Each read overwrites its field; accept uses the two-argument bool helper, which
			// reports no presence flag.
			userId = GetElement( sXML, "userId" );
			resourceURI = GetElement( sXML, "resourceURI" );
			accept = GetElementAsBool( sXML, "accept" );
		}
	}
}
