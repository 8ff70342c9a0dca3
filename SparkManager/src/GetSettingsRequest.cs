/*
 * Requests current settings for a list of names held as a string array. Each name goes out as a
 * repeated data element. Reading collects every data element, in order, back into the array.
 * Equality needs the base check to pass plus matching null-ness, length and per-index string
 * values.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class GetSettingsRequest : BaseRequest
	{
		public string[] data;

		public static bool operator == ( GetSettingsRequest lhs, GetSettingsRequest rhs ){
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

		public static bool operator != ( GetSettingsRequest lhs, GetSettingsRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			GetSettingsRequest eq_check = obj as GetSettingsRequest; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			GetSettingsRequest e = ( GetSettingsRequest )obj;
			// Only when both arrays are null is the item loop skipped, so null and a zero-length
			// array are treated as unequal.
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
				// Each string becomes one sibling data element, so three names produce three
				// elements; an empty array writes nothing.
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
			// The ref index is one shared position for all calls in this loop, and the loop stops
			// when GetElement returns an empty string.
			element = GetElement( sXML, "data",  ref curStartIndex );
			while( element != "" )
			{
				string curvar;
				curvar = (string)element;
				data_array.Add( curvar );
				element = GetElement( sXML, "data",  ref curStartIndex );
			}
			// No matches means data is not assigned and keeps any earlier value. Two matches give
			// a two-entry array in the order found.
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
