/*
 * Carries one boolean statusCode as a BaseMessage; it maps to a statusCode element in both
 * directions and is compared after the base fields in Equals.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class MobileResourceEnableEvent : BaseMessage
	{
		public bool statusCode;

		public static bool operator ==( MobileResourceEnableEvent lhs, MobileResourceEnableEvent rhs )
		{
			// Object casts make these plain reference checks instead of recursive operator calls.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( MobileResourceEnableEvent lhs, MobileResourceEnableEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as MobileResourceEnableEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			MobileResourceEnableEvent messageObj = (MobileResourceEnableEvent)obj;

			if( statusCode != messageObj.statusCode ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Written on every call, with no Specified flag to suppress it.
			WriteBoolElement( xmlWriter, "statusCode", statusCode );
		}

		public override void DeserializeProperties( String sXML )
		{
			statusCode = GetElementAsBool( sXML, "statusCode" );
		}
	}
}
