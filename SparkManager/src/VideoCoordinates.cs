/*
 * Holds an integer x/y pair as an XMLObject that writes each value as its own XML element and
 * reads it back. The operators and Equals compare by value, with null handled before Equals is
 * ever called.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.Security;

namespace SparkManager
{
	//------------------------------------
	// Class for video coordinates
	//------------------------------------
	public class VideoCoordinates: XMLObject
	{
		public int x;
		public int y;

		// ruleset overloads
		public static bool operator ==( VideoCoordinates lhs, VideoCoordinates rhs )
		{
			if ( ( object )lhs == null && ( object )rhs == null )	// null check
			{
				return true;
			}

			if ( ( object )lhs == null || ( object )rhs == null )
			{
				return false;
			}

			return lhs.Equals( ( object )rhs ); // cast is necessary to diferentiate from ==(object..)
		}

		public static bool operator !=( VideoCoordinates lhs, VideoCoordinates rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( Object obj )
		{
			// This goes through the overloaded ==, whose null checks return before reaching
			// Equals. So a null or non-VideoCoordinates obj is rejected without recursion.
			if ( obj as VideoCoordinates == (VideoCoordinates)null ) return false;
			// x and y are compared only after XMLObject's own Equals agrees.
			if ( !base.Equals( obj ) ) return false;

			VideoCoordinates coords = (VideoCoordinates)obj;

			if ( !( x == coords.x ) ) return false;
			if ( !( y == coords.y ) ) return false;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// functions to derive for serialization
		public override void SerializeProperties( XmlTextWriter xmlWriter )
		{
			// Each value is written as a decimal string, e.g. x = -5 gives an "x" element
			// containing -5. DeserializeProperties reads back these same element names.
			xmlWriter.WriteElementString( "x", Convert.ToString( x ) );
			xmlWriter.WriteElementString( "y", Convert.ToString( y ) );
		}

		public override void DeserializeProperties( string sXML )
		{
			x = GetElementAsInt( sXML, "x" );
			y = GetElementAsInt( sXML, "y" );
		}
	}
}
