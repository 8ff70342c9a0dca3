/*
 * A request carrying four independent flags, one per history category. Each flag is serialized as
 * its own element and read back by name. Equality requires the base comparison to pass and all
 * four flags to match.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class ClearPhoneHistoryRequest : BaseRequest
	{
		public bool callHistory;
		public bool webHistory;
		public bool userSettingsHistory;
		public bool contactsHistory;

		public static bool operator == (ClearPhoneHistoryRequest lhs, ClearPhoneHistoryRequest rhs) 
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

		public static bool operator != (ClearPhoneHistoryRequest lhs, ClearPhoneHistoryRequest rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as ClearPhoneHistoryRequest) == null) return false;
			if (base.Equals(obj) == false) return false;
			ClearPhoneHistoryRequest newObj = (ClearPhoneHistoryRequest)obj;
			if (callHistory != newObj.callHistory) return false;
			if (webHistory != newObj.webHistory) return false;
			if (userSettingsHistory != newObj.userSettingsHistory) return false;
			if (contactsHistory != newObj.contactsHistory) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// Every flag is written whether true or false, so a reader sees all four regardless of
			// which were set.
			WriteBoolElement(xmlWriter, "callHistory", callHistory);
			WriteBoolElement(xmlWriter, "webHistory", webHistory);
			WriteBoolElement(xmlWriter, "userSettingsHistory", userSettingsHistory);
			WriteBoolElement(xmlWriter, "contactsHistory", contactsHistory);
		}

		public override void DeserializeProperties(string sXML)
		{
			// The four reads do not depend on each other; each field takes whatever
			// GetElementAsBool returns for its own name.
			callHistory = GetElementAsBool(sXML, "callHistory");
			webHistory = GetElementAsBool(sXML, "webHistory");
			userSettingsHistory = GetElementAsBool(sXML, "userSettingsHistory");
			contactsHistory = GetElementAsBool(sXML, "contactsHistory");
		}

	}
}
