/*
 * Acknowledges a display-name change and has no fields of its own, so equality and hashing rest
 * entirely on the base response, and nothing is added to serialization.
 */
using System;
namespace SparkManager
{
	public class SetApplicationDisplayNameResponse : BaseResponse
	{

		public static bool operator == ( SetApplicationDisplayNameResponse lhs, SetApplicationDisplayNameResponse rhs ){
			if ( (object) lhs == null && (object) rhs == null )
			{
				return true;
			}
			else if ( (object) lhs == null || (object) rhs == null )
			{
				return false;
			}
			return lhs.Equals( rhs );
		}

		public static bool operator != ( SetApplicationDisplayNameResponse lhs, SetApplicationDisplayNameResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals( object obj )
		{
			// Once the type check passes, the result is whatever base.Equals decides.
			SetApplicationDisplayNameResponse eq_check = obj as SetApplicationDisplayNameResponse; if(eq_check == null) return false; if( !base.Equals(obj) ) return false;
			SetApplicationDisplayNameResponse e = ( SetApplicationDisplayNameResponse )obj;
			return true;
		}
		public override int GetHashCode ()
		{
			return base.GetHashCode();
		}
	}
}
