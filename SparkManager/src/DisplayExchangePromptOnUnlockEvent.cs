using System;
using System.Windows;

namespace SparkManager
{
	/// <summary>
	/// Signal with no fields. It adds nothing to the XML, and equality rests on the type test and
	/// the base comparison.
	/// </summary>
	public class DisplayExchangePromptOnUnlockEvent : BaseMessage
	{

		public static bool operator==( DisplayExchangePromptOnUnlockEvent lhs, DisplayExchangePromptOnUnlockEvent rhs )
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

		public static bool operator!=( DisplayExchangePromptOnUnlockEvent lhs, DisplayExchangePromptOnUnlockEvent rhs )
		{
			return !( lhs == rhs );
		}

		public override bool Equals(object obj)
		{
			// Derived instances pass this as test, so only the base check separates two instances.
			if ( obj as DisplayExchangePromptOnUnlockEvent == null ) return false;
			if ( !base.Equals( obj ) ) return false;

			DisplayExchangePromptOnUnlockEvent that = (DisplayExchangePromptOnUnlockEvent) obj;

			return true;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
