/*
 * Request with one snoozeAllPopUp flag. The flag joins the base fields in Equals, and it is
 * written with WriteBoolElement and read with GetElementAsBool under the same element name.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR SNOOZE APPOINTMENT Request
	//

	public class SnoozeAppointmentRequest: BaseRequest
	{
   	/// <summary>
   	/// Casting to object compares references without re-entering this operator; both null is equal,
   	/// exactly one null is not.
   	/// </summary>
   	public static bool operator == (SnoozeAppointmentRequest lhs,  SnoozeAppointmentRequest rhs)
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
    
   	public static bool operator != (SnoozeAppointmentRequest lhs,  SnoozeAppointmentRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is SnoozeAppointmentRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	SnoozeAppointmentRequest rhs = (SnoozeAppointmentRequest) obj;
     	// Reached only when base.Equals matched, so two requests that get this far differ only if
     	// their flags differ.
     	if (this.snoozeAllPopUp != rhs.snoozeAllPopUp) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public bool snoozeAllPopUp;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			WriteBoolElement(xmlWriter, "snoozeAllPopUp", snoozeAllPopUp);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			snoozeAllPopUp = GetElementAsBool(sXML, "snoozeAllPopUp");
		}
	}
}
