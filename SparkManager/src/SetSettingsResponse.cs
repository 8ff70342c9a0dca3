/*
 * Reports the outcome of applying settings as FailureInformation entries. Each non-null entry is
 * nested inside a failureInfo element. Reading gathers those elements in order, turning each into
 * a FailureInformation through its own DeserializeProperties. Equality needs the base check plus
 * matching null-ness, length and pairwise != results.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class SetSettingsResponse : BaseResponse
	{
		public FailureInformation[] failureInfo;

		public static bool operator == ( SetSettingsResponse lhs, SetSettingsResponse rhs ){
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

		public static bool operator != ( SetSettingsResponse lhs, SetSettingsResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			SetSettingsResponse eq_check = obj as SetSettingsResponse; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			SetSettingsResponse e = ( SetSettingsResponse )obj;
			// Null against non-null fails; when both arrays exist, they must have equal lengths
			// before each pair of entries is compared.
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
			if( this.failureInfo != null )
			{
				foreach( FailureInformation curvar in failureInfo )
				{
					// Skipped nulls mean the number of elements written can be below the array
					// Length.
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
			ArrayList failureInfo_array = new ArrayList();
			curStartIndex = 0; //start from beginning
			failureInfo_array.Clear();
			// The same curStartIndex variable is shared by reference across the loop's calls, and
			// an empty result stops the scan.
			element = GetElement( sXML, "failureInfo",  ref curStartIndex );
			while( element != "" )
			{
				FailureInformation curvar;
				curvar = new FailureInformation();
				// Each entry sees only the content of its own failureInfo element.
				curvar.DeserializeProperties( element );
				failureInfo_array.Add( curvar );
				element = GetElement( sXML, "failureInfo",  ref curStartIndex );
			}
			// With no matches the field is not assigned, so a reused instance keeps its previous
			// entries; two matches give a two-entry array.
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
