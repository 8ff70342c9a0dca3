/*
 * Defines request and response messages that set a conference secure or non-secure and that rename
 * a conference, with each request naming its conference by an integer conferenceId. Requests have
 * null-aware == and != operators that call Equals, an Equals that checks the type, then the base
 * fields, then the request's own fields, and a SerializeProperties/DeserializeProperties pair that
 * writes and reads the same element names. The responses add no fields to BaseResponse.
 */
using System;
using System.Xml;


// These are messages to secure and rename conferences
namespace SparkManager
{
	// Request to set a conference secure or non-secure.
    public class SecureConferenceRequest : BaseRequest 
    {
		/// <summary>
		/// Serialized as its decimal string and read back with GetElementAsInt.
		/// </summary>
		public int conferenceId;
		public bool state;
		public SecureConferenceRequest()
		{
		}
		/// <summary>
		/// The object casts keep the null checks from calling this operator again; only two
		/// non-null requests reach Equals.
		/// </summary>
		public static bool operator == ( SecureConferenceRequest lhs , SecureConferenceRequest rhs ) 
		{
			if ( (object) lhs == null && (object) rhs == null ) 
			{
				return true;
			} 
			else if ( (object) lhs == null || (object) rhs == null ) 
			{
				return false;
			} 
			else return lhs.Equals( rhs );
		}
		public static bool operator != ( SecureConferenceRequest lhs , SecureConferenceRequest rhs ) 
		{
			return !( lhs == rhs );
		}
		public override bool Equals ( object obj ) 
		{
			// The typed-null comparison goes through the overloaded ==, so null or a different
			// type returns false without recursing.
			if ( obj as SecureConferenceRequest == (SecureConferenceRequest) null ) return false;
			else if ( !base.Equals ( (BaseRequest) obj ) ) return false;
			else 
			{
				SecureConferenceRequest o = (SecureConferenceRequest) obj;
				// Both conferenceId and state must match after the base fields do; either
				// difference makes the requests unequal.
				if ( conferenceId != o.conferenceId ) return false;
				else if ( state != o.state ) return false;
				else return true;
			}
		}
		public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Write out the parameters for this class
		public override void SerializeProperties(XmlTextWriter xmlWriter) 
		{
			xmlWriter.WriteElementString( "conferenceId" , System.Convert.ToString( conferenceId ) );
			// Uses the inherited bool writer so that GetElementAsBool can read the value back
			// under the same name.
			WriteBoolElement( xmlWriter , "state" , state );
		}
		// Read the parameters for this class
		public override void DeserializeProperties(string sXML) 
		{
			// Both values are assigned on every call, whatever GetElementAsInt and
			// GetElementAsBool return for a missing element.
			conferenceId = GetElementAsInt( sXML , "conferenceId" );
			state = GetElementAsBool( sXML , "state" );
		}
	}
	// Response from a set conference secure request
	public class SecureConferenceResponse : BaseResponse 
	{
		public SecureConferenceResponse()
		{
		}
		public static bool operator == ( SecureConferenceResponse lhs , SecureConferenceResponse rhs ) 
		{
			if ( (object) lhs == null && (object) rhs == null ) 
			{
				return true;
			} 
			else if ( (object) lhs == null || (object) rhs == null ) 
			{
				return false;
			} 
			else return lhs.Equals( rhs );
		}
		public static bool operator != ( SecureConferenceResponse lhs , SecureConferenceResponse rhs ) 
		{
			return !( lhs == rhs );
		}
		public override bool Equals ( object obj ) 
		{
			// The response has no fields of its own, so the base comparison decides the result.
			if ( obj as SecureConferenceResponse == (SecureConferenceResponse) null ) return false;
			else if ( !base.Equals ( (BaseResponse) obj ) ) return false;
			else 
			{
				SecureConferenceResponse o = (SecureConferenceResponse) obj;
				return true;
			}
		}
		public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
	// Request to rename a conference
	public class RenameConferenceRequest : BaseRequest 
	{
		public int conferenceId;
		public string name;
		public RenameConferenceRequest()
		{
		}
		public static bool operator == ( RenameConferenceRequest lhs , RenameConferenceRequest rhs ) 
		{
			if ( (object) lhs == null && (object) rhs == null ) 
			{
				return true;
			} 
			else if ( (object) lhs == null || (object) rhs == null ) 
			{
				return false;
			} 
			else return lhs.Equals( rhs );
		}
		public static bool operator != ( RenameConferenceRequest lhs , RenameConferenceRequest rhs ) 
		{
			return !( lhs == rhs );
		}
		public override bool Equals ( object obj ) 
		{
			if ( obj as RenameConferenceRequest == (RenameConferenceRequest) null ) return false;
			else if ( !base.Equals ( (BaseRequest) obj ) ) return false;
			else 
			{
				RenameConferenceRequest o = (RenameConferenceRequest) obj;
				// name is compared with string !=, which is ordinal and case-sensitive, and treats
				// null and an empty string as different.
				if ( conferenceId != o.conferenceId ) return false;
				else if ( ( name != o.name ) ) return false;
				else return true;
			}
		}
		public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Write out the parameters for this class
		public override void SerializeProperties(XmlTextWriter xmlWriter) 
		{
			xmlWriter.WriteElementString( "conferenceId" , System.Convert.ToString( conferenceId ) );
			// name is written without a null check, unlike the optional fields in other message
			// classes.
			xmlWriter.WriteElementString( "name" , name );
		}
		// Read the parameters for this class
		public override void DeserializeProperties(string sXML) 
		{
			conferenceId = GetElementAsInt( sXML , "conferenceId" );
			// name is replaced with whatever GetElement returns, with no check for absence.
			name = GetElement( sXML , "name" );
		}
	}
	// Reponse from a rename conference request
	public class RenameConferenceResponse : BaseResponse 
	{
		public RenameConferenceResponse()
		{
		}
		public static bool operator == ( RenameConferenceResponse lhs, RenameConferenceResponse rhs ) 
		{
			if ( (object) lhs == null && (object) rhs == null ) 
			{
				return true;
			} 
			else if ( (object) lhs == null || (object) rhs == null ) 
			{
				return false;
			} 
			else return lhs.Equals( rhs );
		}
		public static bool operator != ( RenameConferenceResponse lhs, RenameConferenceResponse rhs ) 
		{
			return !( lhs == rhs );
		}
		public override bool Equals ( object obj ) 
		{
			if ( obj as RenameConferenceResponse == (RenameConferenceResponse) null ) return false;
			else if ( !base.Equals ( (BaseResponse) obj ) ) return false;
			else 
			{
				RenameConferenceResponse o = (RenameConferenceResponse) obj;
				return true;
			}
		}
		public override int GetHashCode()
        {
            return base.GetHashCode();
        }
	}
}
