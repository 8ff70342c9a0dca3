/*
 * Gives the reply to a presence authorization request its own BaseResponse type, adding no fields
 * or serialization overrides.
 */
using System;

namespace SparkManager
{
	public class PresenceAuthorizationResponse : BaseResponse
	{
		public static bool operator ==( PresenceAuthorizationResponse lhs, PresenceAuthorizationResponse rhs )
		{
			// Object casts avoid recursion into this operator.
			if( (object)lhs == null && (object)rhs == null ) return true;
			if( (object)lhs == null || (object)rhs == null) return false;	
			return lhs.Equals( rhs );
		}
		
		public static bool operator !=( PresenceAuthorizationResponse lhs, PresenceAuthorizationResponse rhs )
		{
			return !(lhs == rhs);
		}

		public override bool Equals(object obj)
		{
			// Equality is only the type check plus BaseResponse equality, since no fields are
			// declared here.
			if( (obj as PresenceAuthorizationResponse) == null ) return false;
			if( base.Equals( obj ) == false ) return false;

			PresenceAuthorizationResponse messageObj = (PresenceAuthorizationResponse)obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
}
