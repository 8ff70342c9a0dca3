/*
 * Carries a settings-change event with two optional text values and moves it to and from XML.
 * SerializeProperties writes each non-null value as its own child element, and
 * DeserializeProperties reads each one back by tag name through the inherited GetElement helper.
 * Equality first requires the base message check to pass, then compares both strings by value.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public class ApplicationSettingsChangeEvent : BaseMessage
	{
		public string displayName;
		public string mobileCountryCode;

		public static bool operator == ( ApplicationSettingsChangeEvent lhs, ApplicationSettingsChangeEvent rhs ){
			// Casting to object makes these null tests reference checks, so they do not call this
			// operator again and recurse; two nulls are equal and one null is not.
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

		public static bool operator != ( ApplicationSettingsChangeEvent lhs, ApplicationSettingsChangeEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			// The as-cast yields null for any other type, so comparing against a different message
			// type returns false before the base check runs.
			ApplicationSettingsChangeEvent eq_check = obj as ApplicationSettingsChangeEvent; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			ApplicationSettingsChangeEvent e = ( ApplicationSettingsChangeEvent )obj;
			if(  displayName != e.displayName ) return false;
			if(  mobileCountryCode != e.mobileCountryCode ) return false;
			return true;
		}
		public override int GetHashCode ()
		{
			// The hash comes only from the base, so displayName and mobileCountryCode do not
			// affect it.
			return base.GetHashCode();
		}
		/// <summary>
		///  Serialize the message datatype properties into the xmlWriter object
		/// </summary>
		public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
		{
			// A null value is left out entirely rather than written as an empty element.
			if( displayName != null )
			{
				xmlWriter.WriteElementString( "displayName", displayName );
			}
			if( mobileCountryCode != null )
			{
				xmlWriter.WriteElementString( "mobileCountryCode", mobileCountryCode );
			}
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			this.displayName = GetElement( sXML, "displayName" );
			this.mobileCountryCode = GetElement( sXML, "mobileCountryCode" );
		}
	}
}
