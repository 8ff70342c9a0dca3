/*
 * Carries the numeric id of a disconnected client as an XML message. The id is always written as a
 * decimal element and parsed back as an int through the inherited GetElementAsInt helper. Equality
 * adds an id comparison to the base message check.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public class ClientDisconnectedEvent : BaseMessage
	{
		public int disconnectedClientId;

		/// <summary>
		/// The object casts keep the null tests as reference checks: two nulls are equal, one null
		/// is not, and otherwise Equals decides.
		/// </summary>
		public static bool operator == ( ClientDisconnectedEvent lhs, ClientDisconnectedEvent rhs ){
			if ( (object) lhs == null && (object) rhs == null )
			{
				return true;
			}
			else if ( (object) lhs == null || (object) rhs == null )
			{
				return false;
			}
			return lhs.Equals( rhs );
		}

		public static bool operator != ( ClientDisconnectedEvent lhs, ClientDisconnectedEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			ClientDisconnectedEvent eq_check = obj as ClientDisconnectedEvent; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			ClientDisconnectedEvent e = ( ClientDisconnectedEvent )obj;
			// The ids are compared only after the type and base checks above have both passed.
			if( !(disconnectedClientId == e.disconnectedClientId) ) return false;
			return true;
		}
		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}
		/// <summary>
		///  Serialize the message datatype properties into the xmlWriter object
		/// </summary>
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			// As a value type the id has no null case and is always written; for example, 42
			// becomes an element whose text is 42.
			xmlWriter.WriteElementString( "disconnectedClientId", System.Convert.ToString( this.disconnectedClientId ) );
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			this.disconnectedClientId = GetElementAsInt( sXML, "disconnectedClientId" );
		}
	}
}
