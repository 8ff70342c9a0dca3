/*
 * Submits settings to apply as an array of Parameter objects. Each non-null Parameter is written
 * inside its own data element and fills in its own children. Reading finds each data element in
 * order, parses it into a new Parameter, and stores the results. Equality needs the base check
 * plus matching null-ness, length and pairwise != results.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class SetSettingsRequest : BaseRequest
	{
		public Parameter[] data;

		public static bool operator == ( SetSettingsRequest lhs, SetSettingsRequest rhs ){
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

		public static bool operator != ( SetSettingsRequest lhs, SetSettingsRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			SetSettingsRequest eq_check = obj as SetSettingsRequest; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			SetSettingsRequest e = ( SetSettingsRequest )obj;
			// Both null counts as a match and null against non-null fails; otherwise the lengths
			// must agree before items are compared.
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
				foreach( Parameter curvar in data )
				{
					// A null slot is skipped, so an array of three with one null writes two data
					// elements.
					if( curvar == null ) continue;
					xmlWriter.WriteStartElement( null, "data", null );
					curvar.SerializeProperties( xmlWriter );
					xmlWriter.WriteEndElement();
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
			// The ref index is one position shared by all calls in this loop, and the loop ends
			// when GetElement returns an empty string.
			element = GetElement( sXML, "data",  ref curStartIndex );
			while( element != "" )
			{
				Parameter curvar;
				curvar = new Parameter();
				// Each Parameter parses only the content of its own data element.
				curvar.DeserializeProperties( element );
				data_array.Add( curvar );
				element = GetElement( sXML, "data",  ref curStartIndex );
			}
			// The array is built only if something was found, so zero matches leave data
			// unchanged.
			if( data_array.Count > 0 )
			{
				this.data = new Parameter[data_array.Count];
				for( int i = 0; i < data_array.Count; i++ )
				{
					this.data[i] = (Parameter)data_array[i];
				}
			}
		}
	}
}
