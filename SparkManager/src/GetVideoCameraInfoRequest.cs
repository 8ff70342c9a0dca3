/*
 * Defines a request message with no fields of its own, so equality rests on the type check and
 * BaseRequest.Equals; it overrides no serialization methods.
 */
#region Using Directives

using System;

#endregion

namespace SparkManager
{
	public class GetVideoCameraInfoRequest: BaseRequest
	{
		#region Methods

		public static bool operator == (GetVideoCameraInfoRequest lhs, GetVideoCameraInfoRequest rhs)
		{
			// Both null counts as equal; the object casts keep this check from re-entering the
			// operator.
			if(((object)lhs == null) && ((object)rhs == null))
			{
				return true;
			}
			else if(((object)lhs == null) || ((object)rhs == null))
			{
				return false;
			}
			return lhs.Equals(rhs);
		}

	   	public static bool operator != (GetVideoCameraInfoRequest lhs, GetVideoCameraInfoRequest rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as GetVideoCameraInfoRequest == null)  return false;
			if (!base.Equals(obj))  return false;
			GetVideoCameraInfoRequest readOnlyObj = (GetVideoCameraInfoRequest)obj;

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		#endregion
	}
}
