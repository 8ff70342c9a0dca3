/*
 * Holds a start-media-session response that declares no fields of its own. Equality reduces to the
 * type test plus base.Equals. Serialization is left to BaseResponse.
 */
using System;

namespace SparkManager
{
	/// <summary>
	/// class definition for StartMediaSessionResponse
	/// </summary>
	public class StartMediaSessionResponse : BaseResponse
	{
		#region Properties
		#endregion
#region Overloads
	public static bool operator ==(StartMediaSessionResponse lhs, StartMediaSessionResponse rhs)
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

	public static bool operator !=(StartMediaSessionResponse lhs, StartMediaSessionResponse rhs)
	{
		return !(lhs == rhs);
	}

	/// <summary>
	/// Any two instances of this type that pass base.Equals are equal, since there is nothing else
	/// to compare.
	/// </summary>
	public override bool Equals(Object obj)
	{
		if (obj as StartMediaSessionResponse == null)
		{
			return false;
		}
		if (base.Equals(obj) == false)
		{
			return false;
		}
		StartMediaSessionResponse rsp = (StartMediaSessionResponse) obj;
		return true;
	}

	public override int GetHashCode()
	{
		// The hash is taken from the base only.
		return base.GetHashCode();
	}

#endregion
#region Methods
	#endregion
	}
}
