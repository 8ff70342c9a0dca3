/*
 * Requests a media action on a connection for a list of media types, optionally tied to a
 * conference. conferenceId is made optional through conferenceIdSpecified, which gates its element
 * on write and is set from a ref flag on read. The mediaType array is written as repeated
 * mediaType elements and rebuilt by scanning them in order. Equals treats two null arrays as equal
 * and otherwise compares the lengths and each entry.
 */
namespace SparkManager 
{
	using System;
	using System.Collections;
	using System.Xml;
		
		public class SessionMediaActionRequest : BaseRequest 
		{
		
			public int connectionId;
		
			public int conferenceId;
		
			/// <summary>
			/// When false, conferenceId is left out of the XML regardless of its value.
			/// </summary>
			public bool conferenceIdSpecified;		
			public MediaAction.TYPE action;
		
			public MediaType.TYPE[] mediaType;
		
		
			public static bool operator ==( SessionMediaActionRequest lhs, SessionMediaActionRequest rhs )
			{
				// The object casts keep the null tests off this operator; both null is equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( SessionMediaActionRequest lhs, SessionMediaActionRequest rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as SessionMediaActionRequest ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				SessionMediaActionRequest Item = ( SessionMediaActionRequest ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( conferenceId != Item.conferenceId )
					return false;
				
				// The flag is compared too, so equal conference ids with different flags are
				// unequal.
				if( conferenceIdSpecified != Item.conferenceIdSpecified )
				    return false;			
				if( action != Item.action )
					return false;
				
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
				
				if( conferenceIdSpecified )
				{
				    xmlWriter.WriteElementString( "conferenceId", Convert.ToString( conferenceId ) );
				}
								
				xmlWriter.WriteElementString( "action", MediaAction.GetNameFromType( action ) );
				if( mediaType != null )
				{
					// Writes one element per entry in array order; a null array writes none.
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
				bool __conferenceIdSpecified = false;
				conferenceId = GetElementAsInt( sXML, "conferenceId", ref __conferenceIdSpecified );
				conferenceIdSpecified = __conferenceIdSpecified;
				action = MediaAction.GetTypeFromName( GetElement( sXML, "action" ) );
				pos = 0;
								
				// Clear our container
				arrayList.Clear();
								
				// pos carries the scan position between calls. The first empty result ends the
				// loop, including an element whose content is empty.
				node = GetElement( sXML, "mediaType", ref pos );			
				while( node != "" )
				{
					MediaType.TYPE Item = MediaType.TYPE.UNDEFINED;
    			    Item = MediaType.GetTypeFromName( node );
    			    arrayList.Add( Item );
					node = GetElement( sXML, "mediaType", ref pos );
				}
				// If no mediaType elements are found, mediaType keeps its earlier value.
				if( arrayList.Count > 0 )
				{
					mediaType = new MediaType.TYPE[ arrayList.Count ];
				    for( int i = 0; i < arrayList.Count; i++ )
					    mediaType[i] = ( MediaType.TYPE )arrayList[i];
				}
			}
		}
}
