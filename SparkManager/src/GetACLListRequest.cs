/*
 * Request with no fields of its own, so there is nothing extra to write or read. Two instances are
 * equal when they pass the type check and base.Equals agrees, and hashing comes from the base
 * class.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// GetACLListRequest
	/// </summary>
	public class GetACLListRequest : BaseRequest
	{
		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (GetACLListRequest lhs, GetACLListRequest rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (GetACLListRequest lhs, GetACLListRequest rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			// False for null or for any object that is not this type.
			if (obj as GetACLListRequest == (GetACLListRequest)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			GetACLListRequest rhs = (GetACLListRequest) obj;

			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
} 
