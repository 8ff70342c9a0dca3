/*
 * Carries a single boolean statusCode as a BaseMessage, written and read as one statusCode element
 * and compared in Equals after the base fields.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class ConferenceControlEnableEvent : BaseMessage
	{
		public bool statusCode;

		public static bool operator ==( ConferenceControlEnableEvent lhs, ConferenceControlEnableEvent rhs )
		{
			// Casting to object keeps these null checks from re-entering this operator.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( ConferenceControlEnableEvent lhs, ConferenceControlEnableEvent rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			if( (obj as ConferenceControlEnableEvent) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			ConferenceControlEnableEvent messageObj = (ConferenceControlEnableEvent)obj;

			if( statusCode != messageObj.statusCode ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			// The hash comes from the base class only.
			return base.GetHashCode();
		}

		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// statusCode has no Specified flag, so the element is always written, false included.
			WriteBoolElement( xmlWriter, "statusCode", statusCode );
		}

		public override void DeserializeProperties( String sXML )
		{
			statusCode = GetElementAsBool( sXML, "statusCode" );
		}
	}
}
