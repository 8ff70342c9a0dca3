/*
 * Defines a response message with no fields beyond BaseResponse, so after the type check equality
 * rests entirely on BaseResponse.Equals, and the hash comes from the base class.
 */
#region Using Directives

using System;

#endregion

namespace SparkManager
{
	public class SetLoggerComponentSettingsResponse: BaseResponse
	{
		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="SetLoggerComponentSettingsResponse"/> class.
		/// </summary>
		public SetLoggerComponentSettingsResponse()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (SetLoggerComponentSettingsResponse lhs, SetLoggerComponentSettingsResponse rhs)
		{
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

	   	public static bool operator != (SetLoggerComponentSettingsResponse lhs, SetLoggerComponentSettingsResponse rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			// The `as` result goes through this class's == operator, which returns false for a
			// null operand without recursion, so an argument of another type yields false.
			if (obj as SetLoggerComponentSettingsResponse == null)  return false;
			if (!base.Equals(obj))  return false;
			SetLoggerComponentSettingsResponse readOnlyObj = (SetLoggerComponentSettingsResponse)obj;

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		#endregion
	}
}
