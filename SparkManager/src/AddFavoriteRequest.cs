/*
 * Request message carrying one Favorite and an int position, with value equality and conversion to
 * and from XML. Equality goes through the null-aware == operator into Equals. Equals checks the
 * base fields first, then the position, then the favorite. The favorite is written as an optional
 * nested data element and read back from it, while position is written unconditionally.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR ADD FAVORITES Request
	//

	public class AddFavoriteRequest: BaseRequest
	{
   	/// <summary>
   	/// Casting to object compares references without re-entering this operator; two nulls are
   	/// equal, exactly one null is not.
   	/// </summary>
   	public static bool operator == (AddFavoriteRequest lhs,  AddFavoriteRequest rhs)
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
    
   	public static bool operator != (AddFavoriteRequest lhs,  AddFavoriteRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is AddFavoriteRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	AddFavoriteRequest rhs = (AddFavoriteRequest) obj;
     	// Favorite's overloaded != applies here, so two requests match only when their favorites
     	// match field by field, not merely by reference.
     	if (this.data != rhs.data) return false;  
		if (this.position != rhs.position) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public Favorite data;
		public int position;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			if (this.data != null)
			{
				xmlWriter.WriteStartElement( null, "data", null ); 
				this.data.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("position", Convert.ToString(this.position));
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			string sSubXML;

			sSubXML = GetElement(sXML, "data");
			if (sSubXML != "")
			{
				data = new Favorite();
				data.DeserializeProperties(sSubXML);
			}
			position = GetElementAsInt(sXML, "position");
		}
	}
}
