using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Request for the call session list. It has no fields of its own, so equality rests on the
	/// base check and the type test.
	/// </summary>
	public class CallSessionInfoListRequest : BaseRequest
	{

		public static bool operator==( CallSessionInfoListRequest lhs, CallSessionInfoListRequest rhs )
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(lhs, rhs))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object) lhs == null) || ((object) rhs == null))
			{
				return false;
			}

			return lhs.Equals( rhs );
		}

		public static bool operator!=( CallSessionInfoListRequest lhs, CallSessionInfoListRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// The as test lets a derived instance through, and the base comparison then decides.
			if ( obj as CallSessionInfoListRequest == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			CallSessionInfoListRequest that = (CallSessionInfoListRequest) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
