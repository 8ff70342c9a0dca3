using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Request with no fields of its own. Two instances are equal whenever the base comparison says
	/// so.
	/// </summary>
	public class ForceControllerSearchRequest : BaseRequest
	{

		public static bool operator==( ForceControllerSearchRequest lhs, ForceControllerSearchRequest rhs )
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

		public static bool operator!=( ForceControllerSearchRequest lhs, ForceControllerSearchRequest rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// The as test accepts derived types too. Only the base check can tell instances apart.
			if ( obj as ForceControllerSearchRequest == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			ForceControllerSearchRequest that = (ForceControllerSearchRequest) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
