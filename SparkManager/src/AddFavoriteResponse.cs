/*
 * Response message with no fields of its own, so two instances are equal exactly when the base
 * Equals agrees. The == and != operators add null handling on top of Equals, and the hash comes
 * straight from the base.
 */
using System;

namespace SparkManager
{
	//  DECLARATION FOR ADD Favorite RESPONSE
	//

		public class AddFavoriteResponse : BaseResponse
	{
   	public static bool operator == (AddFavoriteResponse lhs,  AddFavoriteResponse rhs)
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
    
   	public static bool operator != (AddFavoriteResponse lhs,  AddFavoriteResponse rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is AddFavoriteResponse)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	AddFavoriteResponse rhs = (AddFavoriteResponse) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
