/*
 * Name and value pair used as an entry in a feature's attribute list, compared by both strings and
 * written as name and value elements.
 */
using System;
using System.Xml;


namespace SparkManager
{
	public class FavoriteAttribute: XMLObject
	{
   	/// <summary>
   	/// Both null is equal, exactly one null is not; the object casts avoid recursion.
   	/// </summary>
   	public static bool operator == (FavoriteAttribute lhs,  FavoriteAttribute rhs)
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
    
   	public static bool operator != (FavoriteAttribute lhs,  FavoriteAttribute rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is FavoriteAttribute)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	FavoriteAttribute rhs = (FavoriteAttribute) obj;
     	// String != compares contents, so two separately built attributes with the same text are
     	// equal.
     	if (this.name != rhs.name) return false;  
     	if (this.value != rhs.value) return false;  
     
     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public string name;
		public string value;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("name", this.name);
			// value is written only when set, while name is written unconditionally;
			// DeserializeProperties reads both with GetElement regardless.
			if (this.value != null)
			{
				xmlWriter.WriteElementString("value", this.value);
			}
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			name = GetElement(sXML, "name");
			value = GetElement(sXML, "value");
		}
	}
}
