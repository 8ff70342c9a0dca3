/*
 * Request with no fields of its own. Equality is the base Equals after a type check, wrapped by
 * null-aware == and != operators, and the hash is the base hash.
 */
using System;

namespace SparkManager
{
	public class RestoreDefaultLabelsRequest : BaseRequest
	{
   	/// <summary>
   	/// Both null is equal, one null is not; the object casts avoid recursion.
   	/// </summary>
   	public static bool operator == (RestoreDefaultLabelsRequest lhs,  RestoreDefaultLabelsRequest rhs)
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
    
   	public static bool operator != (RestoreDefaultLabelsRequest lhs,  RestoreDefaultLabelsRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is RestoreDefaultLabelsRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	RestoreDefaultLabelsRequest rhs = (RestoreDefaultLabelsRequest) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
