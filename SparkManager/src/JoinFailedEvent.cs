/*
 * Reports a failed join on a connection, with the join type, a numeric error code and an optional
 * reason text. The fields are written as XML child elements, the join type as a name via JoinType,
 * and read back by the same element names. Equals compares every field after the base message.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class JoinFailedEvent : BaseMessage 
		{
		
			public int connectionId;
		
			public JoinType.TYPE joinType;
		
			public int errorCode;
		
			public string reason;
		
		
			public static bool operator ==( JoinFailedEvent lhs, JoinFailedEvent rhs )
			{
				// The object casts stop these checks from re-entering the operator; two nulls are
				// equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( JoinFailedEvent lhs, JoinFailedEvent rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as JoinFailedEvent ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				JoinFailedEvent Item = ( JoinFailedEvent ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( joinType != Item.joinType )
					return false;
			
				if( errorCode != Item.errorCode )
					return false;
			
				// String != compares contents, so two separately built but equal reasons match.
				if( reason != Item.reason )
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
				xmlWriter.WriteElementString( "joinType", JoinType.GetNameFromType( joinType ) );
				xmlWriter.WriteElementString( "errorCode", Convert.ToString( errorCode ) );
				// A null reason produces no element at all.
				if( reason != null ) 
				{
				    xmlWriter.WriteElementString( "reason", reason );
				}
								
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				connectionId = GetElementAsInt( sXML, "connectionId" );
				// The joinType element text goes back through JoinType.GetTypeFromName, mirroring
				// the GetNameFromType call used on write.
				joinType = JoinType.GetTypeFromName( GetElement( sXML, "joinType" ) );
				errorCode = GetElementAsInt( sXML, "errorCode" );
				reason = GetElement( sXML, "reason" );
			}
		}
}
