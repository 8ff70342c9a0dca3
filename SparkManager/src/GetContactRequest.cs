/*
 * A request naming one contact by integer id, with a details flag. Both are written as two
 * elements and read back by name, and equality compares both after the base check.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class GetContactRequest : BaseRequest
	{
		public int id;
		public bool details;

		public static bool operator == (GetContactRequest lhs, GetContactRequest rhs) 
		{ 
			if (((object)lhs) == null && ((object)rhs) == null)
			{
			  return true;
			}
			else if (((object)lhs) == null || ((object)rhs) == null) 
			{
			  return false;
			}
			else
			  return (lhs.Equals((object)rhs));
		} 

		public static bool operator != (GetContactRequest lhs, GetContactRequest rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as GetContactRequest) == null) return false;
			if (base.Equals(obj) == false) return false;
			GetContactRequest newObj = (GetContactRequest)obj;
			if (id != newObj.id) return false;
			if (details != newObj.details) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Both fields are always written, including an id of 0.
			xmlWriter.WriteElementString("id", Convert.ToString(id));
			WriteBoolElement(xmlWriter, "details", details);
		}

		public override void DeserializeProperties(string sXML)
		{
			// Neither read records presence, so this object cannot show whether id was actually in
			// the input.
			id = GetElementAsInt(sXML, "id");
			details = GetElementAsBool(sXML, "details");
		}

	}
}
