/*
 * Request with no fields of its own, equal to another exactly when the base Equals agrees. The ==
 * and != operators wrap that with null handling, and the hash comes from the base.
 */
using System;

namespace SparkManager
{
	public class UpdateFavoritesRequest : BaseRequest
	{
   	/// <summary>
   	/// Object casts avoid recursion into this operator; null equals only null.
   	/// </summary>
   	public static bool operator == (UpdateFavoritesRequest lhs,  UpdateFavoritesRequest rhs)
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
    
   	public static bool operator != (UpdateFavoritesRequest lhs,  UpdateFavoritesRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is UpdateFavoritesRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	UpdateFavoritesRequest rhs = (UpdateFavoritesRequest) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
