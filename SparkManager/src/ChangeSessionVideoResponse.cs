/*
 * Holds a list of VideoInformation items, each nested in its own videoInformation XML element.
 * SerializeProperties wraps each item in that element and lets
 * VideoInformation.SerializeProperties write the item's content. DeserializeProperties finds those
 * elements one by one and hands each element's text to a new VideoInformation to parse. Equals
 * compares the array lengths and then each item using VideoInformation's != operator.
 */
namespace SparkManager 
{
	using System;
	using System.Collections;
	using System.Xml;
		
		public class ChangeSessionVideoResponse : BaseResponse 
		{
		
			public VideoInformation[] videoInformation;
		
		
			public static bool operator ==( ChangeSessionVideoResponse lhs, ChangeSessionVideoResponse rhs )
			{
				// The object casts keep these null checks off this operator; two nulls are equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( ChangeSessionVideoResponse lhs, ChangeSessionVideoResponse rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as ChangeSessionVideoResponse ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				ChangeSessionVideoResponse Item = ( ChangeSessionVideoResponse ) obj;
				
				if( ( ( videoInformation == null ) && ( Item.videoInformation != null ) ) ||
				    ( ( videoInformation != null ) && (Item.videoInformation == null ) ) )
				{    
					return false;
				}
				
				if( ( videoInformation != null ) && ( Item.videoInformation != null ) )
				{
				    if( videoInformation.Length != Item.videoInformation.Length ) return false;
                    
                    for( int i = 0; i < videoInformation.Length; i++ )
					    if( videoInformation[i] != Item.videoInformation[i] ) return false;
				}
																
				return true;			
			}
			
			public override int GetHashCode()
			{
				
				return base.GetHashCode();
			}						
			
			public override void SerializeProperties( XmlTextWriter xmlWriter )
			{
				if( videoInformation != null )
				{
					foreach( VideoInformation Item in videoInformation )
					{
						// Null entries are skipped, so three entries with one null serialize as
						// two elements and read back as an array of length two.
						if( Item == null ) continue;
						
						xmlWriter.WriteStartElement( null, "videoInformation", null );
						Item.SerializeProperties( xmlWriter );			
						xmlWriter.WriteEndElement();		
					} 
				}
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				int pos;
				string node = "";				
				ArrayList arrayList = new ArrayList();
				pos = 0;
								
				// Clear our container
				arrayList.Clear();
								
				// pos advances across calls, and the loop stops once GetElement yields an empty
				// string.
				node = GetElement( sXML, "videoInformation", ref pos );			
				while( node != "" )
				{
					VideoInformation Item = new VideoInformation();
    			    Item.DeserializeProperties( node );
    			    arrayList.Add( Item );
					node = GetElement( sXML, "videoInformation", ref pos );
				}
				// If nothing was found, the existing field value is left unchanged.
				if( arrayList.Count > 0 )
				{
					videoInformation = new VideoInformation[ arrayList.Count ];
				    for( int i = 0; i < arrayList.Count; i++ )
					    videoInformation[i] = ( VideoInformation )arrayList[i];
				}
			}
		}
}
