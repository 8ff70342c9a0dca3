/*
 * Holds one boolean statusCode as a BaseMessage, serialized to and from a statusCode element and
 * checked in Equals once the base fields match.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class MobileTelephonySMSStatusEvent : BaseMessage
	{
		public bool statusCode;

		public static bool operator ==( MobileTelephonySMSStatusEvent lhs, MobileTelephonySMSStatusEvent rhs )
		{
			// The object casts keep the null tests from invoking this same operator again.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( MobileTelephonySMSStatusEvent lhs, MobileTelephonySMSStatusEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as MobileTelephonySMSStatusEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			MobileTelephonySMSStatusEvent messageObj = (MobileTelephonySMSStatusEvent)obj;

			if( statusCode != messageObj.statusCode ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Always written, since there is no Specified flag for statusCode.
			WriteBoolElement( xmlWriter, "statusCode", statusCode );
		}

		public override void DeserializeProperties( String sXML )
		{
			statusCode = GetElementAsBool( sXML, "statusCode" );
		}
	}
}
