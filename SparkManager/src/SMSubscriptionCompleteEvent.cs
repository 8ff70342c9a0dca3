using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Subscription confirmation with no fields. It adds nothing to the XML, and equality rests on
	/// the type test and the base check.
	/// </summary>
	public class SMSubscriptionCompleteEvent : BaseMessage
	{

		public static bool operator==( SMSubscriptionCompleteEvent lhs, SMSubscriptionCompleteEvent rhs )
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

		public static bool operator!=( SMSubscriptionCompleteEvent lhs, SMSubscriptionCompleteEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// Derived instances pass this as test, and the base comparison decides.
			if ( obj as SMSubscriptionCompleteEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			SMSubscriptionCompleteEvent that = (SMSubscriptionCompleteEvent) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
