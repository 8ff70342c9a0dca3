/*
 * Holds a terminate-media-session response that adds no fields to BaseResponse. Equality is only
 * the type test plus base.Equals, and XML serialization is inherited.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// class definition for TerminateMediaSessionResponse
	/// </summary>
	public class TerminateMediaSessionResponse : BaseResponse
	{
		#region Properties
		#endregion
#region Overloads
	public static bool operator ==(TerminateMediaSessionResponse lhs, TerminateMediaSessionResponse rhs)
	{
		if ((Object)lhs == null && (Object)rhs == null)
		{
			return true;
		}
		if ((Object)lhs == null || (Object)rhs == null)
		{
			return false;
		}
		return lhs.Equals(rhs);
	}

	public static bool operator !=(TerminateMediaSessionResponse lhs, TerminateMediaSessionResponse rhs)
	{
		return !(lhs == rhs);
	}

	/// <summary>
	/// Because there are no fields to compare here, base.Equals alone decides equality for
	/// instances of this type.
	/// </summary>
	public override bool Equals(Object obj)
	{
		if (obj as TerminateMediaSessionResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		TerminateMediaSessionResponse rsp = (TerminateMediaSessionResponse) obj;
		return true;
	}

	public override int GetHashCode()
	{
		// The hash is delegated entirely to the base.
		return base.GetHashCode();
	}

#endregion
#region Methods
	#endregion
	}
}
