/*
 * Response with no fields of its own: after the type check, equality is the base Equals. The
 * operators add null handling, and the hash is the base hash.
 */
using System;

namespace SparkManager
{
	//  DECLARATION FOR UPDATE LABEL RESPONSE
	//

		public class UpdateLabelResponse : BaseResponse
	{
   	/// <summary>
   	/// Casting to object compares references without re-entering this operator; both null gives
   	/// true, one null gives false.
   	/// </summary>
   	public static bool operator == (UpdateLabelResponse lhs,  UpdateLabelResponse rhs)
   	{
     	if ( ((object)lhs == null) && ((object)rhs == null)) 
     	{ 
       	return true; 
     	}
     	else if (((object)lhs == null) || ((object)rhs == null)) 
     	{ 
       	return false; 
     	}
     	return lhs.Equals(rhs);
   	}
    
   	public static bool operator != (UpdateLabelResponse lhs,  UpdateLabelResponse rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is UpdateLabelResponse)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	UpdateLabelResponse rhs = (UpdateLabelResponse) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
