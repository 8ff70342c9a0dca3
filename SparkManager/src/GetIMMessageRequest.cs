/*
 * A request for instant messages, optionally narrowed by an IMFilter that is written as a nested
 * filter element and rebuilt from it.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class GetIMMessageRequest : BaseRequest
	{
		public IMFilter filter;

		public static bool operator == (GetIMMessageRequest lhs, GetIMMessageRequest rhs) 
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

		public static bool operator != (GetIMMessageRequest lhs, GetIMMessageRequest rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as GetIMMessageRequest) == null) return false;
			if (base.Equals(obj) == false) return false;
			GetIMMessageRequest newObj = (GetIMMessageRequest)obj;
			// Uses IMFilter's operator, so two distinct filter objects with equal fields count as
			// equal.
			if (filter != newObj.filter) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// A null filter writes nothing, not even an empty element.
			if (filter != null)
			{
				xmlWriter.WriteStartElement(null, "filter", null);
				filter.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			string sElement = GetElement(sXML, "filter");
			// A filter object is created only when the lookup returns non-empty text; otherwise
			// filter keeps its current value.
			if (sElement != "")
			{
				filter = new IMFilter();
				filter.DeserializeProperties(sElement);
			}
		}

	}
}
