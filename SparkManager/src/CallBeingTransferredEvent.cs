/*
 * Carries a message that a connection is being transferred, along with the target connection and
 * two flags, and converts it to and from XML elements. SerializeProperties writes the four fields
 * as child elements in a fixed order. DeserializeProperties reads them back by element name, so
 * the names used in the two methods must stay in step. Equality compares the base message first
 * and then each field in turn.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class CallBeingTransferredEvent : BaseMessage 
		{
		
			public int connectionId;
		
			public int targetConnectionId;
		
			/// <summary>
			/// Both flags start true, so a new instance reports true for each until it is set or
			/// deserialized.
			/// </summary>
			public bool isConferenceRelated = true;
		
			public bool isTransferee = true;
		
		
			public static bool operator ==( CallBeingTransferredEvent lhs, CallBeingTransferredEvent rhs )
			{
				// The casts to object keep these null checks from calling this operator again; two
				// nulls are equal and one null is not.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( CallBeingTransferredEvent lhs, CallBeingTransferredEvent rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as CallBeingTransferredEvent ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				CallBeingTransferredEvent Item = ( CallBeingTransferredEvent ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( targetConnectionId != Item.targetConnectionId )
					return false;
			
				if( isConferenceRelated != Item.isConferenceRelated )
					return false;
			
				if( isTransferee != Item.isTransferee )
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
				xmlWriter.WriteElementString( "targetConnectionId", Convert.ToString( targetConnectionId ) );
				WriteBoolElement( xmlWriter, "isConferenceRelated", isConferenceRelated );
				WriteBoolElement( xmlWriter, "isTransferee", isTransferee );
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				connectionId = GetElementAsInt( sXML, "connectionId" );
				targetConnectionId = GetElementAsInt( sXML, "targetConnectionId" );
				isConferenceRelated = GetElementAsBool( sXML, "isConferenceRelated" );
				isTransferee = GetElementAsBool( sXML, "isTransferee" );
			}
		}
}
