/*
 * A response holding an array of contacts plus an optional limitedByRequest flag, converted to and
 * from XML and compared field by field. Contacts go inside a list wrapper with one contact element
 * each. The flag is written only when limitedByRequestSpecified is set, and on read that marker is
 * restored from whether the element was found.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class GetContactListResponse : BaseResponse
	{
		public Contact[] list;
		public bool limitedByRequest = false;
		public bool limitedByRequestSpecified;

		public static bool operator == (GetContactListResponse lhs, GetContactListResponse rhs) 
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

		public static bool operator != (GetContactListResponse lhs, GetContactListResponse rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as GetContactListResponse) == null) return false;
			if (base.Equals(obj) == false) return false;
			GetContactListResponse newObj = (GetContactListResponse)obj;
			if (
				(list == null && newObj.list != null) 
				|| (list != null && newObj.list == null)
				)
			{
				return false;
			}
			if (list != null && newObj.list != null)
			{
				// Contacts are compared in order through Contact's operator, and a null list
				// differs from an empty one.
				if (list.Length != newObj.list.Length) return false;
				for (int iter = 0; iter < list.Length; iter++)
				{
					if (list[iter] != newObj.list[iter]) return false;
				}
			}
			if (limitedByRequest != newObj.limitedByRequest) return false;
			if (limitedByRequestSpecified != newObj.limitedByRequestSpecified) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// The list wrapper is omitted entirely when list is null, and null contacts inside it
			// are skipped.
			if (list != null)
			{
				xmlWriter.WriteStartElement(null, "list", null);
				foreach (Contact iter in list)
				{
					if (iter == null)
						continue;
					xmlWriter.WriteStartElement(null, "contact", null);
					iter.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
			}
			if (limitedByRequestSpecified) 
			{
				WriteBoolElement(xmlWriter, "limitedByRequest", limitedByRequest);
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int index = 0;
			string element = "";
			ArrayList elementList = new ArrayList();
			bool gotElement = false;
			index = 0;
			elementList.Clear();
			// contact elements are searched only in the string returned for list, starting at
			// index 0.
			string xmlsubtree = GetElement(sXML, "list");
			element = GetElement(xmlsubtree, "contact", ref index);
			while (element != "")
			{
				Contact listElement = new Contact();
				listElement.DeserializeProperties(element);
				elementList.Add(listElement);
				element = GetElement(xmlsubtree, "contact", ref index);
			}
			// If no contacts are found, list stays unassigned, so an empty list that was written
			// out reads back as null on a new object.
			if (elementList.Count > 0)
			{
				list = new Contact[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					list[iter] = (Contact)elementList[iter];
				}
			}
			// limitedByRequestSpecified records whether limitedByRequest was present in the input.
			limitedByRequest = GetElementAsBool(sXML, "limitedByRequest", ref gotElement);
			limitedByRequestSpecified = gotElement;
		}

	}
}
