/*
 * Request pairing a PersonalButtonId with new label text. Equals compares the button id through
 * PersonalButtonId's ==, so location, fnu and owner must all match, and then compares the label
 * string. Serialization writes the id as a nested buttonId element when present and writes
 * buttonLabel unconditionally. Deserialization builds a new PersonalButtonId only when that
 * element yields text.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR UPDATE PERSONALIZED LABELS Request
	//

	public class UpdateLabelRequest : BaseRequest
	{
   	/// <summary>
   	/// Object casts keep the null checks from calling this operator recursively; both null is
   	/// equal, one null is not.
   	/// </summary>
   	public static bool operator == (UpdateLabelRequest lhs,  UpdateLabelRequest rhs)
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
    
   	public static bool operator != (UpdateLabelRequest lhs,  UpdateLabelRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is UpdateLabelRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	UpdateLabelRequest rhs = (UpdateLabelRequest) obj;
     	if (this.buttonId != rhs.buttonId) return false;  
		if (this.buttonLabel != rhs.buttonLabel) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public PersonalButtonId buttonId;
		public string buttonLabel;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			if (this.buttonId != null)
			{
				xmlWriter.WriteStartElement( null, "buttonId", null ); 
				this.buttonId.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("buttonLabel", this.buttonLabel);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			string sSubXML;

			sSubXML = GetElement(sXML, "buttonId");
			// An empty result leaves buttonId as it was, which is null on a new request.
			if (sSubXML != "")
			{
				buttonId = new PersonalButtonId();
				buttonId.DeserializeProperties(sSubXML);
			}
			buttonLabel = GetElement(sXML, "buttonLabel");
		}
	}
}
