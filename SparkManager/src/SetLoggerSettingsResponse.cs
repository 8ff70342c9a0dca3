/*
 * Defines a response message that adds no fields to BaseResponse; equality after the type check is
 * BaseResponse.Equals, and the hash is the base hash.
 */
#region Using Directives

using System;

#endregion

namespace SparkManager
{
	public class SetLoggerSettingsResponse: BaseResponse
	{
		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="SetLoggerSettingsResponse"/> class.
		/// </summary>
		public SetLoggerSettingsResponse()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (SetLoggerSettingsResponse lhs, SetLoggerSettingsResponse rhs)
		{
			// Object casts test the references directly, so this operator is not re-entered.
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

	   	public static bool operator != (SetLoggerSettingsResponse lhs, SetLoggerSettingsResponse rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as SetLoggerSettingsResponse == null)  return false;
			if (!base.Equals(obj))  return false;
			SetLoggerSettingsResponse readOnlyObj = (SetLoggerSettingsResponse)obj;

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		#endregion
	}
}
