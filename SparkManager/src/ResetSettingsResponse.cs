/*
 * Reports the outcome of a reset as a list of FailureInformation entries. Each non-null entry is
 * wrapped in a failureInfo element with its own properties nested inside. Reading scans for those
 * elements one after another, builds a FailureInformation from each, and stores them in order.
 * Equality needs the base check plus matching null-ness, length and pairwise != results.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class ResetSettingsResponse : BaseResponse
	{
		public FailureInformation[] failureInfo;

		public static bool operator == ( ResetSettingsResponse lhs, ResetSettingsResponse rhs ){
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

		public static bool operator != ( ResetSettingsResponse lhs, ResetSettingsResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			ResetSettingsResponse eq_check = obj as ResetSettingsResponse; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			ResetSettingsResponse e = ( ResetSettingsResponse )obj;
			// Null against non-null fails at once; both null counts as a match, and two arrays
			// must have equal lengths before their items are compared.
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
					// Null entries produce no element, so reading back gives fewer entries than
					// the original Length.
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
			// The shared ref index carries one position through every call in the loop, and the
			// loop stops on an empty result.
			element = GetElement( sXML, "failureInfo",  ref curStartIndex );
			while( element != "" )
			{
				FailureInformation curvar;
				curvar = new FailureInformation();
				// Each entry parses only the content of its own failureInfo wrapper.
				curvar.DeserializeProperties( element );
				failureInfo_array.Add( curvar );
				element = GetElement( sXML, "failureInfo",  ref curStartIndex );
			}
			// If nothing matched, failureInfo is left as it was; a fresh instance therefore stays
			// null, and a reused one keeps its old entries.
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
