/*
 * Carries an extension and a password for telephony settings. Each string is written as its own
 * element only when non-null and is read back by tag through GetElement. Equality requires the
 * base check to pass and both strings to match by value.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public class TelephonySetSettingsRequest : BaseRequest
	{

		public string extension;
		public string password;

		/// <summary>
		/// The object casts make these null tests reference checks: two nulls are equal and one
		/// null is not.
		/// </summary>
		public static bool operator == ( TelephonySetSettingsRequest lhs, TelephonySetSettingsRequest rhs ){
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

		public static bool operator != ( TelephonySetSettingsRequest lhs, TelephonySetSettingsRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			TelephonySetSettingsRequest eq_check = obj as TelephonySetSettingsRequest; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			TelephonySetSettingsRequest e = ( TelephonySetSettingsRequest )obj;
			// extension is compared first, and password is checked only if extension matched.
			if(  extension != e.extension ) return false;
			if(  password != e.password ) return false;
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
			if( extension != null )
			{
				xmlWriter.WriteElementString( "extension", extension );
			}
			// Like extension, the password is written as plain element text and only when it is
			// not null.
			if( password != null )
			{
				xmlWriter.WriteElementString( "password", password );
			}
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			this.extension = GetElement( sXML, "extension" );
			this.password = GetElement( sXML, "password" );
		}
	}
}
