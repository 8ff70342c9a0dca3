/*
 * Favorite entry holding an id, a label and up to three optional nested parts: contact, feature
 * and system number. Equals compares the nested parts through their own overloaded == operators,
 * so the comparison descends into each part's fields. SerializeProperties writes id, then each
 * non-null part as a wrapper element whose children the part writes itself, then label.
 * DeserializeProperties reads the same element names back and builds a part only when its wrapper
 * yields text.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class Favorite : XMLObject
	{
   	/// <summary>
   	/// Casts to object keep the null checks from calling this operator recursively.
   	/// </summary>
   	public static bool operator == (Favorite lhs,  Favorite rhs)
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
    
   	public static bool operator != (Favorite lhs,  Favorite rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is Favorite)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	Favorite rhs = (Favorite) obj;
		if (this.id != rhs.id) return false;
		if (this.contact != rhs.contact) return false;  
		if (this.feature != rhs.feature) return false;  
		if (this.systemNumber != rhs.systemNumber) return false;  
		if (this.label != rhs.label) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public int id;
		public FavoriteContact contact;
		public FavoriteFeature feature;
		public FavoriteSystemNumber systemNumber;
		public string label;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("id", Convert.ToString(this.id));
			// A null part writes nothing at all, so on a freshly created Favorite that part stays
			// null after reading back.
			if (this.contact != null)
			{
				xmlWriter.WriteStartElement( null, "contact", null ); 
				this.contact.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.feature != null)
			{
				xmlWriter.WriteStartElement( null, "feature", null ); 
				this.feature.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			if (this.systemNumber!= null)
			{
				xmlWriter.WriteStartElement( null, "systemNumber", null ); 
				this.systemNumber.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("label", this.label);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			string sSubXML;

			id = GetElementAsInt(sXML, "id");
			sSubXML = GetElement(sXML, "contact");
			// An empty result leaves contact untouched, so reading into a reused instance keeps
			// any earlier value.
			if (sSubXML != "")
			{
				contact = new FavoriteContact();
				contact.DeserializeProperties(sSubXML);
			}
			sSubXML = GetElement(sXML, "feature");
			if (sSubXML != "")
			{
				feature = new FavoriteFeature();
				feature.DeserializeProperties(sSubXML);
			}
			sSubXML = GetElement(sXML, "systemNumber");
			if (sSubXML != "")
			{
				systemNumber = new FavoriteSystemNumber();
				systemNumber.DeserializeProperties(sSubXML);
			}
			label = GetElement(sXML, "label");
		}
	}
}
