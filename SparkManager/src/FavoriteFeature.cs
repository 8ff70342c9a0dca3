/*
 * Feature part of a favorite with id, fnu, address, location and an optional array of
 * FavoriteAttribute entries. Equals compares the scalar fields and then the arrays element by
 * element. Serialization nests each attribute inside an attributeList wrapper, and deserialization
 * walks those entries back into a new array.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR Feature FAVORITES Requests
	//

	public class FavoriteFeature: XMLObject
	{
   	public static bool operator == (FavoriteFeature lhs,  FavoriteFeature rhs)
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
    
   	public static bool operator != (FavoriteFeature lhs,  FavoriteFeature rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is FavoriteFeature)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	FavoriteFeature rhs = (FavoriteFeature) obj;
		if (this.id != rhs.id) return false;  
     	if (this.fnu != rhs.fnu) return false;  
		if (this.address != rhs.address) return false;  
		if (this.location!= rhs.location) return false;  
		// A null list equals only another null list; this catches the one-sided case before Length
		// is read.
		if ((this.attributeList == null && rhs.attributeList != null) ||
			(this.attributeList != null && rhs.attributeList == null)) return false;  
     	if (this.attributeList != null  && rhs.attributeList != null )
		{
			// Arrays of different lengths fail here at once, so the loop below can index both
			// arrays with the same j without running past either.
			if (this.attributeList.Length != rhs.attributeList.Length) return false;  
			
			for (int j = 0; j < this.attributeList.Length; j++)
			{
				// FavoriteAttribute's overloaded != compares name and value. For example,
				// [{a,1},{b,2}] against [{a,1},{b,3}] returns false at j = 1.
				if (this.attributeList[j] != rhs.attributeList[j]) return false;
			}
		}

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
//
		public int id;
		public string fnu;
		public string address;
		public int location;

		//FavoriteAttribute[]
		public FavoriteAttribute[] attributeList;

		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("id", Convert.ToString( this.id));
			xmlWriter.WriteElementString("fnu", this.fnu);
			xmlWriter.WriteElementString("address", this.address);
			xmlWriter.WriteElementString("location", Convert.ToString (this.location));
			if (this.attributeList != null)
			{
				xmlWriter.WriteStartElement( null, "attributeList", null ); 
				foreach (FavoriteAttribute o in attributeList)
				{
					// Null entries are skipped, so an array of three with one null reads back as
					// two attributes.
					if (o != null)
					{
						xmlWriter.WriteStartElement( null, "attribute", null ); 
						o.SerializeProperties(xmlWriter);
						xmlWriter.WriteEndElement();
					}
					
				}
				xmlWriter.WriteEndElement();
			}	
		}

		public override void DeserializeProperties (string sXML)
		{
			string sSubXML, tXML;
			int pos= 0;
			System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

			id = GetElementAsInt(sXML, "id");
			fnu = GetElement(sXML, "fnu");
			address = GetElement(sXML, "address");
			location = GetElementAsInt(sXML, "location");

			pos = 0;
			arrayList.Clear();
			sSubXML = GetElement(sXML, "attributeList");
			// pos is shared by reference across the calls so each one can continue past the
			// attribute found before it. The loop ends when an empty string comes back.
			tXML = GetElement(sSubXML, "attribute", ref pos);
			while (tXML != "")
			{
				FavoriteAttribute favoriteAttribute = new FavoriteAttribute();
				favoriteAttribute.DeserializeProperties(tXML);
				arrayList.Add(favoriteAttribute);
				tXML = GetElement(sSubXML, "attribute", ref pos);
			}
			// When no attributes are found, attributeList is left as it was rather than set to an
			// empty array.
			if (arrayList.Count > 0)
			{
				attributeList = new FavoriteAttribute[arrayList.Count];
				for (int i = 0; i < arrayList.Count; i++)
				{
					attributeList[i]= (FavoriteAttribute) arrayList[i];
				}
			}
		}
	}
}
