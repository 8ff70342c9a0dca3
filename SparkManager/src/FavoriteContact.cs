/*
 * Contact part of a favorite: an int contactId, first and last names, and an optional nested
 * ContactNumber stored in data. Equality adds these four fields to the base comparison.
 * Serialization writes contactId, the optional data wrapper, then lastName and firstName, and
 * deserialization reads the same names back.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR Contact FAVORITES Requests
	//

	public class FavoriteContact: XMLObject
	{
   	/// <summary>
   	/// Object casts avoid recursion into this operator; null equals only null.
   	/// </summary>
   	public static bool operator == (FavoriteContact lhs,  FavoriteContact rhs)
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
    
   	public static bool operator != (FavoriteContact lhs,  FavoriteContact rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is FavoriteContact)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	FavoriteContact rhs = (FavoriteContact) obj;
		if (this.contactId != rhs.contactId) return false;  
     	// The ContactNumber values are compared with that type's != operator.
     	if (this.data != rhs.data) return false;  
		if (this.lastName != rhs.lastName) return false;  
		if (this.firstName != rhs.firstName) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public int contactId;
		public ContactNumber data;
		public string lastName;
		public string firstName;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("contactId", Convert.ToString (this.contactId));
			// data is wrapped in its own element so its properties stay separate from the
			// contact's; when data is null the wrapper is omitted.
			if (this.data != null)
			{
				xmlWriter.WriteStartElement( null, "data", null ); 
				this.data.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("lastName", this.lastName);
			xmlWriter.WriteElementString("firstName", this.firstName);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			string sSubXML;

			contactId = GetElementAsInt(sXML, "contactId");
			sSubXML = GetElement(sXML, "data");
			// A ContactNumber is created only when the data element yields text; otherwise data
			// keeps its previous value, which is null on a new instance.
			if (sSubXML != "")
			{
				data = new ContactNumber();
				data.DeserializeProperties(sSubXML);
			}
			lastName = GetElement(sXML, "lastName");
			firstName = GetElement(sXML, "firstName");
		}
	}
}
