/*
 * Responds to a transfer request and carries the connectionId and whether transfer status is
 * displayed. Both are written as XML elements, the flag through WriteBoolElement, and read back by
 * the same names. Equals compares the base response and both fields.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class TransferSessionResponse : BaseResponse 
		{
		
			public int connectionId;
		
			/// <summary>
			/// Defaults to true for a new instance until it is set or deserialized.
			/// </summary>
			public bool displayTransferStatus = true;
		
		
			public static bool operator ==( TransferSessionResponse lhs, TransferSessionResponse rhs )
			{
				// The object casts avoid re-entering this operator; two nulls are equal, one null
				// is not.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( TransferSessionResponse lhs, TransferSessionResponse rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as TransferSessionResponse ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				TransferSessionResponse Item = ( TransferSessionResponse ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( displayTransferStatus != Item.displayTransferStatus )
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
				WriteBoolElement( xmlWriter, "displayTransferStatus", displayTransferStatus );
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				connectionId = GetElementAsInt( sXML, "connectionId" );
				// The flag is read with GetElementAsBool, the reader paired with what
				// WriteBoolElement writes.
				displayTransferStatus = GetElementAsBool( sXML, "displayTransferStatus" );
			}
		}
}
