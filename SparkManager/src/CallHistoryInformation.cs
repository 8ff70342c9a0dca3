/*
 * Holds a sequence of call-history records plus a session counter and a user id, converts them to
 * and from XML, and compares them field by field. Each record is written as a repeated
 * callHistoryData element directly at this level, with no wrapper, and filled by
 * CallHistoryData.SerializeProperties. On read, those elements are found by scanning the whole
 * input for that name.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class CallHistoryInformation : XMLObject
	{
		public CallHistoryData[] callHistoryData;
		public uint nextSessionId = 0;
		public string loggedinUserId;

		public static bool operator == (CallHistoryInformation lhs, CallHistoryInformation rhs) 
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

		public static bool operator != (CallHistoryInformation lhs, CallHistoryInformation rhs) { return !(lhs == rhs); } 
		/// <summary>
		/// Records are compared pairwise by position through CallHistoryData's operator, so order
		/// matters and a null array differs from an empty one.
		/// </summary>
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as CallHistoryInformation) == null) return false;
			if (base.Equals(obj) == false) return false;
			CallHistoryInformation newObj = (CallHistoryInformation)obj;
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
			if (nextSessionId != newObj.nextSessionId) return false;
			if (loggedinUserId != newObj.loggedinUserId) return false;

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
				// Null records are skipped on write, so they are absent after a round trip.
				foreach (CallHistoryData iter in callHistoryData)
				{
					if (iter == null)
						continue;
					xmlWriter.WriteStartElement(null, "callHistoryData", null);
					iter.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
			}
			xmlWriter.WriteElementString("nextSessionId", Convert.ToString(nextSessionId));
			xmlWriter.WriteElementString("loggedinUserId", loggedinUserId);
		}

		public override void DeserializeProperties(string sXML)
		{
			int index = 0;
			string element = "";
			ArrayList elementList = new ArrayList();
			index = 0;
			elementList.Clear();
			// Scans the whole input, with index carrying the position from one call to the next;
			// the loop ends at the first empty result.
			element = GetElement(sXML, "callHistoryData", ref index);
			while (element != "")
			{
				CallHistoryData listElement = new CallHistoryData();
				listElement.DeserializeProperties(element);
				elementList.Add(listElement);
				element = GetElement(sXML, "callHistoryData", ref index);
			}
			// If no records were found, callHistoryData is left as it was rather than set to an
			// empty array.
			if (elementList.Count > 0)
			{
				callHistoryData = new CallHistoryData[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					callHistoryData[iter] = (CallHistoryData)elementList[iter];
				}
			}
			nextSessionId = GetElementAsUInt(sXML, "nextSessionId");
			loggedinUserId = GetElement(sXML, "loggedinUserId");
		}

	}
}
