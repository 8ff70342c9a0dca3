/*
 * Holds a stop-media-session response with no fields beyond BaseResponse. Equals checks only the
 * type and base.Equals. XML handling is inherited.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// class definition for StopMediaSessionResponse
	/// </summary>
	public class StopMediaSessionResponse : BaseResponse
	{
		#region Properties
		#endregion
#region Overloads
	public static bool operator ==(StopMediaSessionResponse lhs, StopMediaSessionResponse rhs)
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

	public static bool operator !=(StopMediaSessionResponse lhs, StopMediaSessionResponse rhs)
	{
		return !(lhs == rhs);
	}

	/// <summary>
	/// With nothing extra to compare, passing base.Equals makes two instances equal.
	/// </summary>
	public override bool Equals(Object obj)
	{
		if (obj as StopMediaSessionResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		StopMediaSessionResponse rsp = (StopMediaSessionResponse) obj;
		return true;
	}

	public override int GetHashCode()
	{
		// The result comes from the base hash.
		return base.GetHashCode();
	}

#endregion
#region Methods
	#endregion
	}
}
