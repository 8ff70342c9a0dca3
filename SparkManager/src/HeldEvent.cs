/*
 * Event message naming a held connection by connectionId, which is written as one XML element and
 * parsed back from it. Two events are equal when their base messages match and the ids agree.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class HeldEvent : BaseMessage 
		{
		
			public int connectionId;
		
		
			public static bool operator ==( HeldEvent lhs, HeldEvent rhs )
			{
				// The object casts keep this from calling the operator again; both null counts as
				// equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( HeldEvent lhs, HeldEvent rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				// A null argument or an object of another type yields false.
				if( ( obj as HeldEvent ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				HeldEvent Item = ( HeldEvent ) obj;
				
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
