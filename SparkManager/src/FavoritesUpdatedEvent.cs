/*
 * Event message with no fields of its own: two events are equal whenever the base Equals says so.
 * The == and != operators only add null handling around that call.
 */
using System;

namespace SparkManager
{
	public class FavoritesUpdatedEvent : BaseMessage
	{
   	public static bool operator == (FavoritesUpdatedEvent lhs,  FavoritesUpdatedEvent rhs)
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
    
   	public static bool operator != (FavoritesUpdatedEvent lhs,  FavoritesUpdatedEvent rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is FavoritesUpdatedEvent)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	FavoritesUpdatedEvent rhs = (FavoritesUpdatedEvent) obj;

     	return true;
   	}
    
   	/// <summary>
   	/// Returns the base hash directly, matching an Equals that adds nothing beyond the base
   	/// comparison.
   	/// </summary>
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	}
}
