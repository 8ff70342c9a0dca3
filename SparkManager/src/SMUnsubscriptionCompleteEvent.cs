using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Unsubscription confirmation with no fields. It adds nothing to the XML, and equality depends
	/// only on the type test and the base comparison.
	/// </summary>
	public class SMUnsubscriptionCompleteEvent : BaseMessage
	{

		public static bool operator==( SMUnsubscriptionCompleteEvent lhs, SMUnsubscriptionCompleteEvent rhs )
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

		public static bool operator!=( SMUnsubscriptionCompleteEvent lhs, SMUnsubscriptionCompleteEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// The as test accepts derived types, so only the base check can separate two
			// instances.
			if ( obj as SMUnsubscriptionCompleteEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			SMUnsubscriptionCompleteEvent that = (SMUnsubscriptionCompleteEvent) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
