/*
 * Requests the transfer of a connection, naming the target as a string, as a connection id, or
 * both, with dialing-rule and status-display options. transferTargetConnectionId and
 * applyDialingRules are optional. Each is paired with a Specified flag that decides whether its
 * element is written and is filled from a ref flag on read. transferTarget is optional by being
 * null. Equals compares every field, the Specified flags included.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class TransferSessionRequest : BaseRequest 
		{
		
			public int connectionId;
		
			public int lineAppearanceId;
		
			public string transferTarget;
		
			public int transferTargetConnectionId;
		
			public bool transferTargetConnectionIdSpecified;		
			public bool applyDialingRules;
		
			public bool applyDialingRulesSpecified;		
			/// <summary>
			/// Starts true, and unlike the optional fields it is written unconditionally.
			/// </summary>
			public bool displayTransferStatus = true;
		
		
			public static bool operator ==( TransferSessionRequest lhs, TransferSessionRequest rhs )
			{
				// The object casts keep this operator from calling itself; two nulls are equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( TransferSessionRequest lhs, TransferSessionRequest rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as TransferSessionRequest ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				TransferSessionRequest Item = ( TransferSessionRequest ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( lineAppearanceId != Item.lineAppearanceId )
					return false;
			
				if( transferTarget != Item.transferTarget )
					return false;
			
				if( transferTargetConnectionId != Item.transferTargetConnectionId )
					return false;
				
				if( transferTargetConnectionIdSpecified != Item.transferTargetConnectionIdSpecified )
				    return false;			
				if( applyDialingRules != Item.applyDialingRules )
					return false;
				
				if( applyDialingRulesSpecified != Item.applyDialingRulesSpecified )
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
				xmlWriter.WriteElementString( "lineAppearanceId", Convert.ToString( lineAppearanceId ) );
				// A null target writes no transferTarget element.
				if( transferTarget != null ) 
				{
				    xmlWriter.WriteElementString( "transferTarget", transferTarget );
				}
								
				if( transferTargetConnectionIdSpecified )
				{
				    xmlWriter.WriteElementString( "transferTargetConnectionId", Convert.ToString( transferTargetConnectionId ) );
				}
								
				if( applyDialingRulesSpecified )
				{
				    WriteBoolElement( xmlWriter, "applyDialingRules", applyDialingRules );
				}
								
				WriteBoolElement( xmlWriter, "displayTransferStatus", displayTransferStatus );
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				// One flag serves both optional reads; each ref call is followed at once by
				// copying the flag into its own Specified field.
				bool compareBool = false;
				connectionId = GetElementAsInt( sXML, "connectionId" );
				lineAppearanceId = GetElementAsInt( sXML, "lineAppearanceId" );
				transferTarget = GetElement( sXML, "transferTarget" );
				transferTargetConnectionId = GetElementAsInt( sXML, "transferTargetConnectionId", ref compareBool );
				// Copied before compareBool is passed again for applyDialingRules.
				transferTargetConnectionIdSpecified = compareBool;
				applyDialingRules = GetElementAsBool( sXML, "applyDialingRules", ref compareBool );
				applyDialingRulesSpecified = compareBool;
				// displayTransferStatus is read without a presence flag, matching its
				// unconditional write.
				displayTransferStatus = GetElementAsBool( sXML, "displayTransferStatus" );
			}
		}
}
