/*
 * Defines a response message that adds no data to BaseResponse; two instances are equal exactly
 * when BaseResponse.Equals says so, after == and != have handled null references.
 */
#region Using Directives

using System;

#endregion

namespace SparkManager
{
	public class RegisterLoggerResponse: BaseResponse
	{
		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="RegisterLoggerResponse"/> class.
		/// </summary>
		public RegisterLoggerResponse()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (RegisterLoggerResponse lhs, RegisterLoggerResponse rhs)
		{
			// Both references null counts as equal; casting to object avoids calling this operator
			// recursively.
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

	   	public static bool operator != (RegisterLoggerResponse lhs, RegisterLoggerResponse rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as RegisterLoggerResponse == null)  return false;
			if (!base.Equals(obj))  return false;
			RegisterLoggerResponse readOnlyObj = (RegisterLoggerResponse)obj;

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		#endregion
	}
}
