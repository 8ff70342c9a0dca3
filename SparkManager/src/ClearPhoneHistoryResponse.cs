/*
 * A response type with no fields of its own; it adds only typed equality operators on top of the
 * base response.
 */
using System;

namespace SparkManager
{
	public class ClearPhoneHistoryResponse : BaseResponse
	{

		public static bool operator == (ClearPhoneHistoryResponse lhs, ClearPhoneHistoryResponse rhs) 
		{ 
			if (((object)lhs) == null && ((object)rhs) == null)
			{
			  return true;
			}
			else if (((object)lhs) == null || ((object)rhs) == null) 
			{
			  return false;
			}
			else
			  return (lhs.Equals((object)rhs));
		} 

		public static bool operator != (ClearPhoneHistoryResponse lhs, ClearPhoneHistoryResponse rhs) { return !(lhs == rhs); } 
		/// <summary>
		/// With no fields to compare, equality reduces to the type check plus the base comparison.
		/// </summary>
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as ClearPhoneHistoryResponse) == null) return false;
			if (base.Equals(obj) == false) return false;
			ClearPhoneHistoryResponse newObj = (ClearPhoneHistoryResponse)obj;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

	}
}
