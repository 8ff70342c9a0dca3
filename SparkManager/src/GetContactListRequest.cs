/*
 * A request with an optional limit on the contact list, where limitSpecified marks whether the
 * limit is present.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class GetContactListRequest : BaseRequest
	{
		public int limit;
		public bool limitSpecified;

		public static bool operator == (GetContactListRequest lhs, GetContactListRequest rhs) 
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

		public static bool operator != (GetContactListRequest lhs, GetContactListRequest rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as GetContactListRequest) == null) return false;
			if (base.Equals(obj) == false) return false;
			GetContactListRequest newObj = (GetContactListRequest)obj;
			// limit is compared even when limitSpecified is false, so two requests that both lack
			// a limit can still be unequal here.
			if (limit != newObj.limit) return false;
			if (limitSpecified != newObj.limitSpecified) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// limit is written only when limitSpecified is set, so a limit of 0 with the flag
			// clear produces no element.
			if (limitSpecified) 
			{
				xmlWriter.WriteElementString("limit", Convert.ToString(limit));
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			// gotElement records whether the limit element was found and becomes limitSpecified,
			// so input without limit yields false.
			bool gotElement = false;
			limit = GetElementAsInt(sXML, "limit", ref gotElement);
			limitSpecified = gotElement;
		}

	}
}
