/*
 * Requests a change to a connection's media capabilities: one action applied to a list of media
 * types. The fields go out as XML child elements, with one repeated mediaType element per array
 * entry. DeserializeProperties rebuilds the array by reading those elements one after another.
 * Equals treats two null arrays as equal and otherwise compares the lengths and then each entry in
 * order.
 */
namespace SparkManager 
{
	using System;
	using System.Collections;
	using System.Xml;
		
		public class ChangeSessionMediaCapabilitiesRequest : BaseRequest 
		{
		
			public int connectionId;
		
			public MediaAction.TYPE action;
		
			/// <summary>
			/// A null array means no mediaType elements are written.
			/// </summary>
			public MediaType.TYPE[] mediaType;
		
		
			public static bool operator ==( ChangeSessionMediaCapabilitiesRequest lhs, ChangeSessionMediaCapabilitiesRequest rhs )
			{
				// Casting to object avoids re-entering this operator; both null is equal, exactly
				// one null is not.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( ChangeSessionMediaCapabilitiesRequest lhs, ChangeSessionMediaCapabilitiesRequest rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as ChangeSessionMediaCapabilitiesRequest ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				ChangeSessionMediaCapabilitiesRequest Item = ( ChangeSessionMediaCapabilitiesRequest ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( action != Item.action )
					return false;
				
				// If exactly one of the two arrays is null, the objects are unequal.
				if( ( ( mediaType == null ) && ( Item.mediaType != null ) ) ||
				    ( ( mediaType != null ) && (Item.mediaType == null ) ) )
				{    
					return false;
				}
				
				if( ( mediaType != null ) && ( Item.mediaType != null ) )
				{
				    if( mediaType.Length != Item.mediaType.Length ) return false;
                    
                    for( int i = 0; i < mediaType.Length; i++ )
					    if( mediaType[i] != Item.mediaType[i] ) return false;
				}
																
				return true;			
			}
			
			public override int GetHashCode()
			{
				
				return base.GetHashCode();
			}						
			
			public override void SerializeProperties( XmlTextWriter xmlWriter )
			{
				xmlWriter.WriteElementString( "connectionId", Convert.ToString( connectionId ) );
				xmlWriter.WriteElementString( "action", MediaAction.GetNameFromType( action ) );
				if( mediaType != null )
				{
					// Each entry becomes its own element, so an array of two types yields two
					// sibling mediaType elements in array order.
					foreach( MediaType.TYPE Item in mediaType )
					{
						xmlWriter.WriteElementString( "mediaType", MediaType.GetNameFromType( Item ) );
					} 
				}
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				int pos;
				string node = "";				
				ArrayList arrayList = new ArrayList();
							
				connectionId = GetElementAsInt( sXML, "connectionId" );
				action = MediaAction.GetTypeFromName( GetElement( sXML, "action" ) );
				pos = 0;
								
				// Clear our container
				arrayList.Clear();
								
				// pos carries the search position from one call to the next. The loop ends on the
				// first empty string returned, so an element with empty content also ends it.
				node = GetElement( sXML, "mediaType", ref pos );			
				while( node != "" )
				{
					MediaType.TYPE Item = MediaType.TYPE.UNDEFINED;
    			    Item = MediaType.GetTypeFromName( node );
    			    arrayList.Add( Item );
					node = GetElement( sXML, "mediaType", ref pos );
				}
				// When no mediaType elements are found, the field keeps whatever value it had
				// before the call.
				if( arrayList.Count > 0 )
				{
					mediaType = new MediaType.TYPE[ arrayList.Count ];
				    for( int i = 0; i < arrayList.Count; i++ )
					    mediaType[i] = ( MediaType.TYPE )arrayList[i];
				}
			}
		}
}
