using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Reply to ForceControllerSearchRequest with no payload. Equality depends only on the type
	/// test and the base comparison.
	/// </summary>
	public class ForceControllerSearchResponse : BaseResponse
	{

		public static bool operator==( ForceControllerSearchResponse lhs, ForceControllerSearchResponse rhs )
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

		public static bool operator!=( ForceControllerSearchResponse lhs, ForceControllerSearchResponse rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// A derived instance passes the as test, so the base check is what separates
			// instances.
			if ( obj as ForceControllerSearchResponse == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			ForceControllerSearchResponse that = (ForceControllerSearchResponse) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
