/*
 * Response carrying no fields of its own. Equals checks the type and then defers to the base, the
 * operators add null handling on top, and GetHashCode returns the base hash.
 */
using System;

namespace SparkManager
{
	//  DECLARATION FOR SNOOZE APPOINTMENT RESPONSE
	//

		public class SnoozeAppointmentResponse : BaseResponse
	{
   	public static bool operator == (SnoozeAppointmentResponse lhs,  SnoozeAppointmentResponse rhs)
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
    
   	public static bool operator != (SnoozeAppointmentResponse lhs,  SnoozeAppointmentResponse rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	// Null and objects of any other type fail this test, so the method returns false before
     	// calling the base.
     	if (!(obj is SnoozeAppointmentResponse)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	SnoozeAppointmentResponse rhs = (SnoozeAppointmentResponse) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
