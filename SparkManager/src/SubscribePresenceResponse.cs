/*
 * Response with no fields of its own. It is equal to another instance of the same type when
 * base.Equals agrees, and it uses the base hash.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// SubscribePresenceResponse
	/// </summary>
	public class SubscribePresenceResponse : BaseResponse
	{
		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (SubscribePresenceResponse lhs, SubscribePresenceResponse rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (SubscribePresenceResponse lhs, SubscribePresenceResponse rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			// Null or an object of another type gives false before the base check.
			if (obj as SubscribePresenceResponse == (SubscribePresenceResponse)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			SubscribePresenceResponse rhs = (SubscribePresenceResponse) obj;

			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
} 
