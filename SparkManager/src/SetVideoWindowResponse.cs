/*
 * Defines a response message with no fields of its own; equality reduces to the type check plus
 * BaseResponse.Equals, and the hash is the base hash.
 */
#region Using Directives

using System;

#endregion

namespace SparkManager
{
	public class SetVideoWindowResponse: BaseResponse
	{
		#region Constructors and Finalizers

		/// <summary>
		/// Initializes a new instance of the <see cref="SetVideoWindowResponse"/> class.
		/// </summary>
		public SetVideoWindowResponse()
		{
		}

		#endregion

		#region Methods

		public static bool operator == (SetVideoWindowResponse lhs, SetVideoWindowResponse rhs)
		{
			// Both null means equal; casting to object avoids recursing into this operator.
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

	   	public static bool operator != (SetVideoWindowResponse lhs, SetVideoWindowResponse rhs)
		{
			return !(lhs == rhs);
		}

		public override bool Equals(Object obj)
		{
			if (obj as SetVideoWindowResponse == null)  return false;
			if (!base.Equals(obj))  return false;
			SetVideoWindowResponse readOnlyObj = (SetVideoWindowResponse)obj;

			return true;
		}

		public override int GetHashCode()
		{
		return base.GetHashCode();
		}

		#endregion
	}
}
