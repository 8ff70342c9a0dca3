/*
 * Identifies a personal button by an int location plus fnu and owner strings. Instances are
 * compared field by field after the base check and written as three flat elements with no nesting.
 * UpdateLabelRequest nests it under a buttonId element.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class PersonalButtonId : XMLObject
	{
   	/// <summary>
   	/// Casting to object compares references without calling this operator again; both null is
   	/// equal, exactly one null is not.
   	/// </summary>
   	public static bool operator == (PersonalButtonId lhs,  PersonalButtonId rhs)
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
    
   	public static bool operator != (PersonalButtonId lhs,  PersonalButtonId rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is PersonalButtonId)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	PersonalButtonId rhs = (PersonalButtonId) obj;
		if (this.buttonLocation != rhs.buttonLocation) return false;  
		if (this.buttonFnu != rhs.buttonFnu) return false;  
		if (this.buttonOwner != rhs.buttonOwner) return false;  
     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public int buttonLocation;
		public string buttonFnu;
		public string buttonOwner;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			// The int goes through Convert.ToString here and GetElementAsInt on the way back; the
			// two strings are written as they are.
			xmlWriter.WriteElementString("buttonLocation", Convert.ToString(this.buttonLocation));
			xmlWriter.WriteElementString("buttonFnu", this.buttonFnu);
			xmlWriter.WriteElementString("buttonOwner", this.buttonOwner);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			buttonLocation = GetElementAsInt(sXML, "buttonLocation");
			buttonFnu = GetElement(sXML, "buttonFnu"); ;
			buttonOwner = GetElement(sXML, "buttonOwner"); ;
		}
	}
}
