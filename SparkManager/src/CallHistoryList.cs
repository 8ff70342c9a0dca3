/*
 * Carries a batch of call-history records and a partialListSent flag, converts both to and from
 * XML, and compares them field by field. Records go out as repeated callHistoryData elements with
 * no wrapper and come back by scanning the whole input. The flag is written on every call.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class CallHistoryList : XMLObject
	{
		public CallHistoryData[] callHistoryData;
		public bool partialListSent;

		public static bool operator == (CallHistoryList lhs, CallHistoryList rhs) 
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

		public static bool operator != (CallHistoryList lhs, CallHistoryList rhs) { return !(lhs == rhs); } 
		/// <summary>
		/// Records are compared position by position, so the same records in a different order are
		/// unequal; partialListSent is checked last.
		/// </summary>
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as CallHistoryList) == null) return false;
			if (base.Equals(obj) == false) return false;
			CallHistoryList newObj = (CallHistoryList)obj;
			if (
				(callHistoryData == null && newObj.callHistoryData != null) 
				|| (callHistoryData != null && newObj.callHistoryData == null)
				)
			{
				return false;
			}
			if (callHistoryData != null && newObj.callHistoryData != null)
			{
				if (callHistoryData.Length != newObj.callHistoryData.Length) return false;
				for (int iter = 0; iter < callHistoryData.Length; iter++)
				{
					if (callHistoryData[iter] != newObj.callHistoryData[iter]) return false;
				}
			}
			if (partialListSent != newObj.partialListSent) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (callHistoryData != null)
			{
				// Null records are skipped, so a three-element array holding one null writes two
				// records.
				foreach (CallHistoryData iter in callHistoryData)
				{
					if (iter == null)
						continue;
					xmlWriter.WriteStartElement(null, "callHistoryData", null);
					iter.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			WriteBoolElement(xmlWriter, "partialListSent", partialListSent);
		}

		public override void DeserializeProperties(string sXML)
		{
			int index = 0;
			string element = "";
			ArrayList elementList = new ArrayList();
			index = 0;
			elementList.Clear();
			// index advances with each match, and the loop stops at the first empty result.
			element = GetElement(sXML, "callHistoryData", ref index);
			while (element != "")
			{
				CallHistoryData listElement = new CallHistoryData();
				listElement.DeserializeProperties(element);
				elementList.Add(listElement);
				element = GetElement(sXML, "callHistoryData", ref index);
			}
			// Zero matches leave callHistoryData unassigned, which is null on a new object.
			if (elementList.Count > 0)
			{
				callHistoryData = new CallHistoryData[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					callHistoryData[iter] = (CallHistoryData)elementList[iter];
				}
			}
			partialListSent = GetElementAsBool(sXML, "partialListSent");
		}

	}
}
