using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Reply to ThrowCustomEventRequest with no fields of its own. Equality is the type test plus
	/// the base comparison.
	/// </summary>
	public class ThrowCustomEventResponse : BaseResponse
	{

		public static bool operator==( ThrowCustomEventResponse lhs, ThrowCustomEventResponse rhs )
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

		public static bool operator!=( ThrowCustomEventResponse lhs, ThrowCustomEventResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// A derived instance passes this as test, so the base comparison decides.
			if ( obj as ThrowCustomEventResponse == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			ThrowCustomEventResponse that = (ThrowCustomEventResponse) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
