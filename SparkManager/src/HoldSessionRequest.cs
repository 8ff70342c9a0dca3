/*
 * Requests that the connection given by connectionId be put on hold. The id is the only field: it
 * is serialized as a connectionId XML element, read back by the same name, and compared in Equals
 * after the base request.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class HoldSessionRequest : BaseRequest 
		{
		
			public int connectionId;
		
		
			public static bool operator ==( HoldSessionRequest lhs, HoldSessionRequest rhs )
			{
				// Casts to object avoid re-entering this operator; two nulls are equal, one null
				// is not.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( HoldSessionRequest lhs, HoldSessionRequest rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as HoldSessionRequest ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				HoldSessionRequest Item = ( HoldSessionRequest ) obj;
				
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
				// Reads by the same element name that SerializeProperties writes.
				connectionId = GetElementAsInt( sXML, "connectionId" );
			}
		}
}
