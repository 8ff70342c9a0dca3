/*
 * Reports that a session on a connection ended, with a cause, a missed flag, a bridge flag and an
 * optional tone id. The tone id is made optional through the companion flag toneIdSpecified. That
 * flag decides whether a toneId element is written, and on read it is set from the ref flag filled
 * by GetElementAsInt. Equals compares all six fields, including the flag.
 */
namespace SparkManager 
{
	using System;
	using System.Xml;
		
		public class SessionEndedEvent : BaseMessage 
		{
		
			public int connectionId;
		
			public string cause;
		
			public int toneId;
		
			/// <summary>
			/// Controls whether toneId is serialized; when false, no toneId element is written.
			/// </summary>
			public bool toneIdSpecified;		
			public bool bridgeReceivedCall = false;
		
		
			public static bool operator ==( SessionEndedEvent lhs, SessionEndedEvent rhs )
			{
				// The object casts avoid calling this operator recursively; both null is equal.
				if( (object)lhs == null && (object)rhs == null )
					return true;
				
				if( (object)lhs == null || (object)rhs == null )
					return false;
				
				return lhs.Equals( rhs );
			}
			
			public static bool operator !=( SessionEndedEvent lhs, SessionEndedEvent rhs )
			{
				return !( lhs == rhs );
			}
						
			public override bool Equals( object obj )
			{				
				if( ( obj as SessionEndedEvent ) == null )
					return false;
				
				if( !base.Equals( obj ) )
					return false;
											
				SessionEndedEvent Item = ( SessionEndedEvent ) obj;
				
				if( connectionId != Item.connectionId )
					return false;
			
				if( missed != Item.missed )
					return false;
			
				if( cause != Item.cause )
					return false;
			
				if( toneId != Item.toneId )
					return false;
				
				if( toneIdSpecified != Item.toneIdSpecified )
				    return false;			
				
				if( bridgeReceivedCall != Item.bridgeReceivedCall )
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
				WriteBoolElement( xmlWriter, "missed", missed );
				xmlWriter.WriteElementString( "cause", cause );
				if( toneIdSpecified )
				{
				    xmlWriter.WriteElementString( "toneId", Convert.ToString( toneId ) );
				}
								
				WriteBoolElement( xmlWriter, "bridgeReceivedCall", bridgeReceivedCall );
			}     
						
			public override void DeserializeProperties( string sXML )
			{
				bool __toneIdSpecified = false;
				connectionId = GetElementAsInt( sXML, "connectionId" );
				missed = GetElementAsBool( sXML, "missed" );
				cause = GetElement( sXML, "cause" );
				// toneIdSpecified takes the flag set through ref, which in turn decides whether
				// SerializeProperties writes toneId again.
				toneId = GetElementAsInt( sXML, "toneId", ref __toneIdSpecified );
				toneIdSpecified = __toneIdSpecified;
				bridgeReceivedCall = GetElementAsBool( sXML, "bridgeReceivedCall" );
			}

          /// <summary>
          /// Declared after the methods, but compared, written and read like the other fields.
          /// </summary>
          public bool missed = false;								
		}
}
