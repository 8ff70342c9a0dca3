/*
 * Response with no fields of its own. Equality is a type check followed by base.Equals, and
 * hashing is left to the base class.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// AddACLEntryResponse
	/// </summary>
	public class AddACLEntryResponse : BaseResponse
	{
		/***************************************
		 * Operators
		 * *************************************/
		public static bool operator == (AddACLEntryResponse lhs, AddACLEntryResponse rhs) 
		{
			if (((object)lhs == null) && ((object)rhs == null))
				return true;

			if (((object)lhs == null) || ((object)rhs == null))
				return false;

			return lhs.Equals(rhs);
		}
		
		public static bool operator != (AddACLEntryResponse lhs, AddACLEntryResponse rhs) 
		{
			return !(lhs == rhs);
		}
		
		public override bool Equals(object obj)
		{
			// A null or differently typed argument fails here, so base.Equals never sees it.
			if (obj as AddACLEntryResponse == (AddACLEntryResponse)null)
				return false;

			if (!base.Equals(obj))
				return false;

					
			AddACLEntryResponse rhs = (AddACLEntryResponse) obj;

			return true;

		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

	}
} 
