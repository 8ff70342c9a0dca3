/*
 * Request that names a favorite by id and position and carries an updateRequested flag, comparable
 * by value and convertible to and from XML. SerializeProperties writes all three fields every
 * time, and DeserializeProperties assigns each one from the XML helpers.
 */
using System;
using System.Xml;

namespace SparkManager
{
	//  DECLARATION FOR DELETE FAVORITES Requests
	//

	public class DeleteFavoriteRequest: BaseRequest
	{
   	/// <summary>
   	/// Object casts avoid recursion into this operator; null equals only null.
   	/// </summary>
   	public static bool operator == (DeleteFavoriteRequest lhs,  DeleteFavoriteRequest rhs)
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
    
   	public static bool operator != (DeleteFavoriteRequest lhs,  DeleteFavoriteRequest rhs)
   	{
     	return !(lhs == rhs);
   	}
     
   	public override bool Equals(System.Object obj)
   	{
     	if (!(obj is DeleteFavoriteRequest)) return false;
     	//Continue with comparision process
     	if (!base.Equals((Object) obj))  return false;  
            
     	DeleteFavoriteRequest rhs = (DeleteFavoriteRequest) obj;
		if (this.id != rhs.id) return false;  
 		if (this.position != rhs.position) return false;  
 		if (this.updateRequested != rhs.updateRequested) return false;  

     	return true;
   	}
    
   	public override int GetHashCode() 
   	{
     	return base.GetHashCode();
   	}

	//De serialization and Serialization
		public int id = -1;
		public int position = -1;
		public bool updateRequested = true;

		//for serialization ...
		public override void SerializeProperties (XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("id", Convert.ToString(this.id));
			xmlWriter.WriteElementString("position", Convert.ToString(this.position));
			// The bool goes through the shared WriteBoolElement helper and comes back through
			// GetElementAsBool under the same element name.
			WriteBoolElement(xmlWriter, "updateRequested", updateRequested);
		}

		//for deserialization 
		public override void DeserializeProperties (string sXML)
		{
			id = GetElementAsInt(sXML, "id");
			position = GetElementAsInt(sXML, "position");
			updateRequested = GetElementAsBool(sXML, "updateRequested");
		}
	}
}
