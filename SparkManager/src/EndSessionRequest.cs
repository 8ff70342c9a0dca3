/*
 * Requests the end of the session identified by connectionId. The id is written as a single
 * connectionId XML element and read back from the element of the same name. Two requests are equal
 * when their base requests match and the ids are equal.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class EndSessionRequest : BaseRequest 
		{
		
			public int connectionId;
		
		
			public static bool operator ==( EndSessionRequest lhs, EndSessionRequest rhs )
			{
				// The object casts avoid recursion into this operator; two nulls compare equal,
				// one null does not.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( EndSessionRequest lhs, EndSessionRequest rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as EndSessionRequest ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				EndSessionRequest Item = ( EndSessionRequest ) obj;
				
				if( connectionId != Item.connectionId )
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
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				// The element name must match the one written in SerializeProperties.
				connectionId = GetElementAsInt( sXML, "connectionId" );
			}
		}
}
