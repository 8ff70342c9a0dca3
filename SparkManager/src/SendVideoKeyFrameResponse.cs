/*
 * Holds a send-video-key-frame response that adds no fields to BaseResponse. Equality is decided
 * by the type test and base.Equals alone. Serialization is inherited unchanged.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// class definition for SendVideoKeyFrameResponse
	/// </summary>
	public class SendVideoKeyFrameResponse : BaseResponse
	{
		#region Properties
		#endregion
#region Overloads
	public static bool operator ==(SendVideoKeyFrameResponse lhs, SendVideoKeyFrameResponse rhs)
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

	public static bool operator !=(SendVideoKeyFrameResponse lhs, SendVideoKeyFrameResponse rhs)
	{
		return !(lhs == rhs);
	}

	/// <summary>
	/// Because there are no fields of its own, any two instances that pass base.Equals are equal.
	/// </summary>
	public override bool Equals(Object obj)
	{
		if (obj as SendVideoKeyFrameResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		SendVideoKeyFrameResponse rsp = (SendVideoKeyFrameResponse) obj;
		return true;
	}

	public override int GetHashCode()
	{
		// The hash is the base hash.
		return base.GetHashCode();
	}

#endregion
#region Methods
	#endregion
	}
}
