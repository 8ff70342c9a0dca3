/*
 * Request with a single dismissAllPopUp flag. Equals adds that flag to the base comparison. The
 * flag is written with WriteBoolElement and read back with GetElementAsBool under the same element
 * name.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR DISMISS APPOINTMENT Request
	//

	public class DismissAppointmentRequest: BaseRequest
	{
   	/// <summary>
   	/// Casting to object compares references without invoking this operator again; both null is
   	/// equal, exactly one null is not.
   	/// </summary>
   	public static bool operator == (DismissAppointmentRequest lhs,  DismissAppointmentRequest rhs)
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
    
   	public static bool operator != (DismissAppointmentRequest lhs,  DismissAppointmentRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is DismissAppointmentRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	DismissAppointmentRequest rhs = (DismissAppointmentRequest) obj;
     	// Checked only after base.Equals succeeds, so differing base data returns false before the
     	// flag is looked at.
     	if (this.dismissAllPopUp != rhs.dismissAllPopUp) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public bool dismissAllPopUp;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			WriteBoolElement(xmlWriter, "dismissAllPopUp", dismissAllPopUp);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			dismissAllPopUp = GetElementAsBool(sXML, "dismissAllPopUp");
		}
	}
}
