/*
 * Asks for settings to be reset, naming a reset type and a list of parameter names. The type is
 * written as a single optional element and each name as a repeated parameter element. Reading
 * takes the type by tag, then collects every parameter element in order into a string array.
 * Equality checks the base first, then type by value, then the array's null-ness, length and
 * entries.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class ResetSettingsRequest : BaseRequest
	{
		public string type;
		public string[] parameter;

		public static bool operator == ( ResetSettingsRequest lhs, ResetSettingsRequest rhs ){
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

		public static bool operator != ( ResetSettingsRequest lhs, ResetSettingsRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			ResetSettingsRequest eq_check = obj as ResetSettingsRequest; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			ResetSettingsRequest e = ( ResetSettingsRequest )obj;
			// type is compared by string value before the array is examined.
			if(  type != e.type ) return false;
			// Only the both-null case skips the loop, so a null array and a zero-length array are
			// unequal.
			if( parameter == null && e.parameter != null ||
				parameter != null && e.parameter == null )
			{ return false; }
			else if( parameter != null && e.parameter != null )
			{
				if( !(parameter.Length == e.parameter.Length) ) return false;
				for( int i = 0; i < parameter.Length; i++ )
				{
					if( parameter[i] != e.parameter[i] ) return false;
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
			// A null type writes no element at all.
			if( type != null )
			{
				xmlWriter.WriteElementString( "type", type );
			}
			if( this.parameter != null )
			{
				foreach( string curvar in parameter )
				{
					// Each name becomes one parameter element, so three names produce three
					// sibling elements.
					xmlWriter.WriteElementString( "parameter", curvar );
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
			ArrayList parameter_array = new ArrayList();
			// type is read with the position-free overload, and the parameter scan keeps its own
			// index starting at 0, so the two reads do not interact.
			this.type = GetElement( sXML, "type" );
			curStartIndex = 0; //start from beginning
			parameter_array.Clear();
			element = GetElement( sXML, "parameter",  ref curStartIndex );
			while( element != "" )
			{
				string curvar;
				curvar = (string)element;
				parameter_array.Add( curvar );
				element = GetElement( sXML, "parameter",  ref curStartIndex );
			}
			// With no parameter elements the field keeps whatever it held before; otherwise it is
			// replaced by a new array in document order.
			if( parameter_array.Count > 0 )
			{
				this.parameter = new string[parameter_array.Count];
				for( int i = 0; i < parameter_array.Count; i++ )
				{
					this.parameter[i] = (string)parameter_array[i];
				}
			}
		}
	}
}
