/*
 * Response with no fields of its own. Equality is a type check followed by base.Equals, and
 * GetHashCode returns the base hash.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// PublishUserPresenceResponse
	/// </summary>
	public class PublishUserPresenceResponse : BaseResponse
	{
		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (PublishUserPresenceResponse lhs, PublishUserPresenceResponse rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (PublishUserPresenceResponse lhs, PublishUserPresenceResponse rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			// Null or an object of another type returns false before the base comparison.
			if (obj as PublishUserPresenceResponse == (PublishUserPresenceResponse)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			PublishUserPresenceResponse rhs = (PublishUserPresenceResponse) obj;

			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
} 
