/*
 * Reports a client's new access level as an XML message holding an int client id and an
 * accessLevel string. Both values are written unconditionally and read back by tag, the id through
 * GetElementAsInt and the level through GetElement.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public class PermissionLevelChangedEvent : BaseMessage
	{
		public int clientId;
		public string accessLevel;

		/// <summary>
		/// The object casts make the null tests reference checks; two nulls are equal and one null
		/// is not.
		/// </summary>
		public static bool operator == ( PermissionLevelChangedEvent lhs, PermissionLevelChangedEvent rhs ){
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

		public static bool operator != ( PermissionLevelChangedEvent lhs, PermissionLevelChangedEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			// The objects are equal only if the base check passes, clientId matches numerically,
			// and accessLevel matches as a string value.
			PermissionLevelChangedEvent eq_check = obj as PermissionLevelChangedEvent; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			PermissionLevelChangedEvent e = ( PermissionLevelChangedEvent )obj;
			if( !(clientId == e.clientId) ) return false;
			if(  accessLevel != e.accessLevel ) return false;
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
			xmlWriter.WriteElementString( "clientId", System.Convert.ToString( this.clientId ) );
			// accessLevel has no null guard here, so it is written even when null, unlike the
			// guarded optional strings in the other messages.
			xmlWriter.WriteElementString( "accessLevel", accessLevel );
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			this.clientId = GetElementAsInt( sXML, "clientId" );
			// GetElement already returns a string, so the cast changes nothing.
			this.accessLevel = (string)GetElement( sXML, "accessLevel" );
		}
	}
}
