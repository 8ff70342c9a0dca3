/*
 * Asks to change the application's display name. The single string is written as a displayName
 * element only when it is set and read back by tag; equality adds a value comparison of that
 * string to the base check.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public class SetApplicationDisplayNameRequest : BaseRequest
	{
		public string displayName;

		/// <summary>
		/// The object casts keep these null tests from calling this operator again; two nulls are
		/// equal and one null is not.
		/// </summary>
		public static bool operator == ( SetApplicationDisplayNameRequest lhs, SetApplicationDisplayNameRequest rhs ){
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

		public static bool operator != ( SetApplicationDisplayNameRequest lhs, SetApplicationDisplayNameRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			SetApplicationDisplayNameRequest eq_check = obj as SetApplicationDisplayNameRequest; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			SetApplicationDisplayNameRequest e = ( SetApplicationDisplayNameRequest )obj;
			// The names are compared by value after the type and base checks have passed.
			if(  displayName != e.displayName ) return false;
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
			// A null name produces no element at all, so the reading side gets whatever GetElement
			// returns for that tag.
			if( displayName != null )
			{
				xmlWriter.WriteElementString( "displayName", displayName );
			}
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			this.displayName = GetElement( sXML, "displayName" );
		}
	}
}
