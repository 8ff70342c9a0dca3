/*
 * Reports that media on a connection was updated, with the client and request ids alongside flags
 * for audio and video. All five fields are written as XML child elements in a fixed order, the
 * booleans through WriteBoolElement. They are read back by name with GetElementAsInt and
 * GetElementAsBool. Equals compares each field after the base message.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class SessionMediaUpdatedEvent : BaseMessage 
		{
		
			public int clientId;
		
			public int requestId;
		
			public int connectionId;
		
			public bool audioUpdated;
		
			public bool videoUpdated;
		
		
			public static bool operator ==( SessionMediaUpdatedEvent lhs, SessionMediaUpdatedEvent rhs )
			{
				// The casts to object make these reference checks and avoid recursion; both null
				// compares equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( SessionMediaUpdatedEvent lhs, SessionMediaUpdatedEvent rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as SessionMediaUpdatedEvent ) == null )
					return false;
				
				// A mismatch in the base message fails before any field here is checked.
				if( !base.Equals( obj ) )
					return false;
											
				SessionMediaUpdatedEvent Item = ( SessionMediaUpdatedEvent ) obj;
				
				if( clientId != Item.clientId )
					return false;
			
				if( requestId != Item.requestId )
					return false;
			
				if( connectionId != Item.connectionId )
					return false;
			
				// Each flag is compared separately, so an audio-only update and a video-only
				// update differ.
				if( audioUpdated != Item.audioUpdated )
					return false;
			
				if( videoUpdated != Item.videoUpdated )
					return false;
																
				return true;			
			}
			
			public override int GetHashCode()
			{
				
				return base.GetHashCode();
			}						
			
			public override void SerializeProperties( XmlTextWriter xmlWriter )
			{
				xmlWriter.WriteElementString( "clientId", Convert.ToString( clientId ) );
				xmlWriter.WriteElementString( "requestId", Convert.ToString( requestId ) );
				xmlWriter.WriteElementString( "connectionId", Convert.ToString( connectionId ) );
				WriteBoolElement( xmlWriter, "audioUpdated", audioUpdated );
				WriteBoolElement( xmlWriter, "videoUpdated", videoUpdated );
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				clientId = GetElementAsInt( sXML, "clientId" );
				requestId = GetElementAsInt( sXML, "requestId" );
				connectionId = GetElementAsInt( sXML, "connectionId" );
				// Boolean elements are read with GetElementAsBool to match WriteBoolElement on the
				// write side.
				audioUpdated = GetElementAsBool( sXML, "audioUpdated" );
				videoUpdated = GetElementAsBool( sXML, "videoUpdated" );
			}
		}
}
