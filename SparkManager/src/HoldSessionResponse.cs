/*
 * Responds to a hold request and carries the connectionId, which is written to and read from a
 * single XML element of that name. Equals checks the base response and then that id.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class HoldSessionResponse : BaseResponse 
		{
		
			public int connectionId;
		
		
			public static bool operator ==( HoldSessionResponse lhs, HoldSessionResponse rhs )
			{
				// These object casts make the null tests reference checks instead of recursive
				// calls to this operator.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( HoldSessionResponse lhs, HoldSessionResponse rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as HoldSessionResponse ) == null )
					return false;
				
				// The base comparison runs first, so a base mismatch returns false without
				// checking connectionId.
				if( !base.Equals( obj ) )
					return false;
											
				HoldSessionResponse Item = ( HoldSessionResponse ) obj;
				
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
				connectionId = GetElementAsInt( sXML, "connectionId" );
			}
		}
}
