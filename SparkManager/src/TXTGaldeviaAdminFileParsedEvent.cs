/*
 * Announces a parsed admin menu file, carrying the parsed GaldeviaAdminMenuFile object and an
 * unsigned index. The file object is written as a nested avayAdminmenuFile element that it fills
 * itself, and it is rebuilt from that element's content when present. The index is always written
 * and is read back through GetElementAsUInt.
 */
using System;
using System.Xml;
namespace SparkManager
{
	public class TXTGaldeviaAdminFileParsedEvent : BaseMessage
	{
		public GaldeviaAdminMenuFile avayAdminmenuFile;
		public UInt32 index;

		public static bool operator == ( TXTGaldeviaAdminFileParsedEvent lhs, TXTGaldeviaAdminFileParsedEvent rhs ){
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

		public static bool operator != ( TXTGaldeviaAdminFileParsedEvent lhs, TXTGaldeviaAdminFileParsedEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			TXTGaldeviaAdminFileParsedEvent eq_check = obj as TXTGaldeviaAdminFileParsedEvent; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			TXTGaldeviaAdminFileParsedEvent e = ( TXTGaldeviaAdminFileParsedEvent )obj;
			// The != used here on GaldeviaAdminMenuFile is a reference comparison unless that type
			// overloads the operator.
			if(  avayAdminmenuFile != e.avayAdminmenuFile ) return false;
			if( !(index == e.index) ) return false;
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
			// A null file writes no element, and the reader then leaves the field untouched.
			if( avayAdminmenuFile != null )
			{
				xmlWriter.WriteStartElement( null, "avayAdminmenuFile", null );
				avayAdminmenuFile.SerializeProperties( xmlWriter );
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString( "index", System.Convert.ToString( this.index ) );
		}

		/// <summary>
		///  Reconstructs the datatype properties from the incoming XML string.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
			string element = GetElement( sXML, "avayAdminmenuFile" );
			// Only a non-empty result creates a new object; otherwise the field keeps its previous
			// value.
			if( element != "" )
			{
				this.avayAdminmenuFile = new GaldeviaAdminMenuFile();
				avayAdminmenuFile.DeserializeProperties( element );
			}
			// index is UInt32, so its range is 0 to 4294967295, and it is always present in the
			// output.
			this.index = GetElementAsUInt( sXML, "index" );
		}
	}
}
