/*
 * Response with no fields of its own: equality is decided entirely by the base Equals after a type
 * check. The == and != operators supply null handling, and GetHashCode returns the base hash.
 */
using System;

namespace SparkManager
{
	//  DECLARATION FOR DISMISS APPOINTMENT RESPONSE
	//

		public class DismissAppointmentResponse : BaseResponse
	{
   	public static bool operator == (DismissAppointmentResponse lhs,  DismissAppointmentResponse rhs)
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
    
   	public static bool operator != (DismissAppointmentResponse lhs,  DismissAppointmentResponse rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	// A null or an object of any other type fails the is test, so Equals never reaches the
     	// cast with an incompatible object.
     	if (!(obj is DismissAppointmentResponse)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	DismissAppointmentResponse rhs = (DismissAppointmentResponse) obj;

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}
	}
}
