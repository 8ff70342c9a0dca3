/*
 * Returns default settings as Parameter objects together with FailureInformation entries.
 * Serialization wraps each non-null item in a data or failureInfo element and lets the item write
 * its own children inside that wrapper. Deserialization finds each wrapper, hands its content to a
 * fresh item's DeserializeProperties, and collects the results into arrays. The two lists are
 * scanned independently, each from the start of the string. Equality needs the base check plus
 * matching null-ness, length and pairwise != results for both arrays.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class GetDefaultSettingsResponse : BaseResponse
	{
		public Parameter[] data;
		public FailureInformation[] failureInfo;

		public static bool operator == ( GetDefaultSettingsResponse lhs, GetDefaultSettingsResponse rhs ){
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

		public static bool operator != ( GetDefaultSettingsResponse lhs, GetDefaultSettingsResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			GetDefaultSettingsResponse eq_check = obj as GetDefaultSettingsResponse; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			GetDefaultSettingsResponse e = ( GetDefaultSettingsResponse )obj;
			// Null against non-null fails at once; when both arrays exist, their lengths must
			// match before items are compared pair by pair.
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
			// failureInfo is checked only after data has fully matched, using the same null,
			// length and item rules.
			if( failureInfo == null && e.failureInfo != null ||
				failureInfo != null && e.failureInfo == null )
			{ return false; }
			else if( failureInfo != null && e.failureInfo != null )
			{
				if( !(failureInfo.Length == e.failureInfo.Length) ) return false;
				for( int i = 0; i < failureInfo.Length; i++ )
				{
					if( failureInfo[i] != e.failureInfo[i] ) return false;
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
					// Null entries are skipped, so an array with a null slot writes fewer elements
					// than its Length, and reading it back gives a shorter array.
					if( curvar == null ) continue;
					xmlWriter.WriteStartElement( null, "data", null );
					curvar.SerializeProperties( xmlWriter );
					xmlWriter.WriteEndElement();
				}
			}
			if( this.failureInfo != null )
			{
				foreach( FailureInformation curvar in failureInfo )
				{
					if( curvar == null ) continue;
					xmlWriter.WriteStartElement( null, "failureInfo", null );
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
			ArrayList failureInfo_array = new ArrayList();
			curStartIndex = 0; //start from beginning
			data_array.Clear();
			// curStartIndex is passed by ref, so the same position variable is shared by every
			// call in this loop; the loop ends on an empty result.
			element = GetElement( sXML, "data",  ref curStartIndex );
			while( element != "" )
			{
				Parameter curvar;
				curvar = new Parameter();
				// Each Parameter parses only the content of its own data element, not the whole
				// message.
				curvar.DeserializeProperties( element );
				data_array.Add( curvar );
				element = GetElement( sXML, "data",  ref curStartIndex );
			}
			// The array is created only when at least one element was found; zero matches leave
			// data unchanged.
			if( data_array.Count > 0 )
			{
				this.data = new Parameter[data_array.Count];
				for( int i = 0; i < data_array.Count; i++ )
				{
					this.data[i] = (Parameter)data_array[i];
				}
			}
			// Resetting the index makes the failureInfo scan start at the beginning of the string,
			// independent of where the data scan stopped.
			curStartIndex = 0; //start from beginning
			failureInfo_array.Clear();
			element = GetElement( sXML, "failureInfo",  ref curStartIndex );
			while( element != "" )
			{
				FailureInformation curvar;
				curvar = new FailureInformation();
				curvar.DeserializeProperties( element );
				failureInfo_array.Add( curvar );
				element = GetElement( sXML, "failureInfo",  ref curStartIndex );
			}
			// For example, one failureInfo element gives a one-entry array, and none leaves the
			// field as it was.
			if( failureInfo_array.Count > 0 )
			{
				this.failureInfo = new FailureInformation[failureInfo_array.Count];
				for( int i = 0; i < failureInfo_array.Count; i++ )
				{
					this.failureInfo[i] = (FailureInformation)failureInfo_array[i];
				}
			}
		}
	}
}
