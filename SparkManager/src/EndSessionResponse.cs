/*
 * Responds to ending a session and carries only connectionId. That field round-trips through one
 * connectionId XML element and, after the base response check, is the only thing Equals compares.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class EndSessionResponse : BaseResponse 
		{
		
			public int connectionId;
		
		
			public static bool operator ==( EndSessionResponse lhs, EndSessionResponse rhs )
			{
				// Casting to object makes these plain reference checks, so Equals is reached only
				// when both sides are non-null.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( EndSessionResponse lhs, EndSessionResponse rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as EndSessionResponse ) == null )
					return false;
				
				// A differing base response makes the objects unequal before connectionId is
				// looked at.
				if( !base.Equals( obj ) )
					return false;
											
				EndSessionResponse Item = ( EndSessionResponse ) obj;
				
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
