/*
 * Requests default settings for a list of names held as a string array. Each name is written as
 * its own repeated data element. Reading scans the XML for successive data elements and keeps them
 * in the order found. Equality requires the base check to pass and the arrays to match in
 * null-ness, length and each string.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class GetDefaultSettingsRequest : BaseRequest
	{
		public string[] data;

		public static bool operator == ( GetDefaultSettingsRequest lhs, GetDefaultSettingsRequest rhs ){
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

		public static bool operator != ( GetDefaultSettingsRequest lhs, GetDefaultSettingsRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			GetDefaultSettingsRequest eq_check = obj as GetDefaultSettingsRequest; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			GetDefaultSettingsRequest e = ( GetDefaultSettingsRequest )obj;
			// Only the both-null case skips the element loop, so a null array and a zero-length
			// array count as different.
			if( data == null && e.data != null ||
				data != null && e.data == null )
			{ return false; }
			else if( data != null && e.data != null )
			{
				if( !(data.Length == e.data.Length) ) return false;
				for( int i = 0; i < data.Length; i++ )
				{
					if( data[i] != e.data[i] ) return false;
				}
			}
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
			if( this.data != null )
			{
				// An empty array writes nothing, so after a round trip it reads back as null.
				foreach( string curvar in data )
				{
					xmlWriter.WriteElementString( "data", curvar );
				}
			}
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			int curStartIndex;
			string element = "";
			ArrayList data_array = new ArrayList();
			curStartIndex = 0; //start from beginning
			data_array.Clear();
			// curStartIndex is passed by ref, so one position variable is shared by every call in
			// this loop; the loop ends once GetElement returns an empty string.
			element = GetElement( sXML, "data",  ref curStartIndex );
			while( element != "" )
			{
				string curvar;
				curvar = (string)element;
				data_array.Add( curvar );
				element = GetElement( sXML, "data",  ref curStartIndex );
			}
			// With no matches the field is never assigned, so an instance reused for reading keeps
			// its previous array. With two data elements, data becomes a two-entry array in
			// document order.
			if( data_array.Count > 0 )
			{
				this.data = new string[data_array.Count];
				for( int i = 0; i < data_array.Count; i++ )
				{
					this.data[i] = (string)data_array[i];
				}
			}
		}
	}
}
