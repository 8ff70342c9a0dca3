/*
 * Responds to a join request and carries one connectionId. The id round-trips through a
 * connectionId XML element and is the only field Equals checks beyond the base response.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class JoinSessionResponse : BaseResponse 
		{
		
			public int connectionId;
		
		
			public static bool operator ==( JoinSessionResponse lhs, JoinSessionResponse rhs )
			{
				// The object casts make these reference checks; two nulls compare equal and one
				// null does not.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( JoinSessionResponse lhs, JoinSessionResponse rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as JoinSessionResponse ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				JoinSessionResponse Item = ( JoinSessionResponse ) obj;
				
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
				// Uses the same element name that SerializeProperties writes, so the two must
				// change together.
				connectionId = GetElementAsInt( sXML, "connectionId" );
			}
		}
}
