/*
 * Response with no fields of its own, so equality is whatever the base Equals decides after a type
 * check. The == and != operators add null handling, and GetHashCode returns the base value.
 */
using System;

namespace SparkManager
{
	public class RestoreDefaultLabelsResponse : BaseResponse
	{
   	public static bool operator == (RestoreDefaultLabelsResponse lhs,  RestoreDefaultLabelsResponse rhs)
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
    
   	public static bool operator != (RestoreDefaultLabelsResponse lhs,  RestoreDefaultLabelsResponse rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	// A null or another type fails the is test and returns false before the base comparison.
     	if (!(obj is RestoreDefaultLabelsResponse)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	RestoreDefaultLabelsResponse rhs = (RestoreDefaultLabelsResponse) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
