/*
 * Requests joining a connection's session with a given media type. connectionId and the type's
 * name are written as XML elements; the name comes from MediaType.GetNameFromType and is turned
 * back with GetTypeFromName on read. Equals compares the base request, the id and the type.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class JoinSessionRequest : BaseRequest 
		{
		
			public int connectionId;
		
			public MediaType.TYPE type;
		
		
			public static bool operator ==( JoinSessionRequest lhs, JoinSessionRequest rhs )
			{
				// Casting to object keeps these null checks out of this operator; both null is
				// equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( JoinSessionRequest lhs, JoinSessionRequest rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as JoinSessionRequest ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				JoinSessionRequest Item = ( JoinSessionRequest ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( type != Item.type )
					return false;
																
				return true;			
			}
			
			public override int GetHashCode()
			{
				
				return base.GetHashCode();
			}						
			
			public override void SerializeProperties( XmlTextWriter xmlWriter )
			{
				xmlWriter.WriteElementString( "connectionId", Convert.ToString( connectionId ) );
				xmlWriter.WriteElementString( "type", MediaType.GetNameFromType( type ) );
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				connectionId = GetElementAsInt( sXML, "connectionId" );
				// The type element name here must match the one used in SerializeProperties.
				type = MediaType.GetTypeFromName( GetElement( sXML, "type" ) );
			}
		}
}
