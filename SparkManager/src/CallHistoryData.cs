/*
 * Holds one call-history record, converts it to and from XML, and compares it field by field.
 * SerializeProperties writes the scalar fields as child elements. It writes each of the three
 * arrays as a wrapper element with one child per entry, and each entry fills its child through its
 * own SerializeProperties; the caller writes the enclosing element. DeserializeProperties reads
 * the same names back and builds each array through one shared ArrayList and a scan index, which
 * must be reset before every list. Equals checks every field, walking the arrays in order with the
 * element types' own operators.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class CallHistoryData : XMLObject
	{
		public int callHistoryId;
		public RemoteUser[] remoteUsers;
		public ulong startTime;
		public ulong startCount;
		public ulong duration;
		public string type;
		/// <summary>
		/// These three flags start false and are written on every SerializeProperties call, so the
		/// output carries all three even when none was set.
		/// </summary>
		public bool incoming = false;
		public bool missed = false;
		public bool isConference = false;
		public string lineAppearanceOwner;
		public Property[] properties;
		public HistoryEventData[] events;

		/// <summary>
		/// Casting to object makes the null checks compare references, so they do not call this
		/// operator again. Two nulls are equal, exactly one null is unequal, and otherwise Equals
		/// decides.
		/// </summary>
		public static bool operator == (CallHistoryData lhs, CallHistoryData rhs) 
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

		public static bool operator != (CallHistoryData lhs, CallHistoryData rhs) { return !(lhs == rhs); } 
		/// <summary>
		/// Rejects null and other types, then requires the base comparison to pass, then checks
		/// fields in declaration order and returns at the first difference.
		/// </summary>
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as CallHistoryData) == null) return false;
			if (base.Equals(obj) == false) return false;
			CallHistoryData newObj = (CallHistoryData)obj;
			if (callHistoryId != newObj.callHistoryId) return false;
			// A null array never equals a non-null one, even an empty one: null against new
			// RemoteUser[0] returns false here.
			if (
				(remoteUsers == null && newObj.remoteUsers != null) 
				|| (remoteUsers != null && newObj.remoteUsers == null)
				)
			{
				return false;
			}
			if (remoteUsers != null && newObj.remoteUsers != null)
			{
				if (remoteUsers.Length != newObj.remoteUsers.Length) return false;
				// Entries are matched by position with RemoteUser's operator, so the same users in
				// another order, such as [a, b] against [b, a], are unequal.
				for (int iter = 0; iter < remoteUsers.Length; iter++)
				{
					if (remoteUsers[iter] != newObj.remoteUsers[iter]) return false;
				}
			}
			if (startTime != newObj.startTime) return false;
			if (startCount != newObj.startCount) return false;
			if (duration != newObj.duration) return false;
			if (type != newObj.type) return false;
			if (incoming != newObj.incoming) return false;
			if (missed != newObj.missed) return false;
			if (isConference != newObj.isConference) return false;
			if (lineAppearanceOwner != newObj.lineAppearanceOwner) return false;
			if (
				(properties == null && newObj.properties != null) 
				|| (properties != null && newObj.properties == null)
				)
			{
				return false;
			}
			if (properties != null && newObj.properties != null)
			{
				if (properties.Length != newObj.properties.Length) return false;
				for (int iter = 0; iter < properties.Length; iter++)
				{
					if (properties[iter] != newObj.properties[iter]) return false;
				}
			}
			if (
				(events == null && newObj.events != null) 
				|| (events != null && newObj.events == null)
				)
			{
				return false;
			}
			if (events != null && newObj.events != null)
			{
				if (events.Length != newObj.events.Length) return false;
				for (int iter = 0; iter < events.Length; iter++)
				{
					if (events[iter] != newObj.events[iter]) return false;
				}
			}

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("callHistoryId", Convert.ToString(callHistoryId));
			// The remoteUsers wrapper is written only for a non-null array, and null entries
			// inside it are skipped: an array of three with one null writes two remoteUser
			// elements.
			if (remoteUsers != null)
			{
				xmlWriter.WriteStartElement(null, "remoteUsers", null);
				foreach (RemoteUser iter in remoteUsers)
				{
					if (iter == null)
						continue;
					xmlWriter.WriteStartElement(null, "remoteUser", null);
					iter.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("startTime", Convert.ToString(startTime));
			xmlWriter.WriteElementString("startCount", Convert.ToString(startCount));
			xmlWriter.WriteElementString("duration", Convert.ToString(duration));
			xmlWriter.WriteElementString("type", type);
			WriteBoolElement(xmlWriter, "incoming", incoming);
			WriteBoolElement(xmlWriter, "missed", missed);
			WriteBoolElement(xmlWriter, "isConference", isConference);
			// lineAppearanceOwner is left out when null, while type is written unconditionally.
			if (lineAppearanceOwner != null)
			{
				xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
			}
			if (properties != null)
			{
				xmlWriter.WriteStartElement(null, "properties", null);
				foreach (Property iter in properties)
				{
					if (iter == null)
						continue;
					xmlWriter.WriteStartElement(null, "property", null);
					iter.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
			}
			if (events != null)
			{
				xmlWriter.WriteStartElement(null, "events", null);
				foreach (HistoryEventData iter in events)
				{
					if (iter == null)
						continue;
					xmlWriter.WriteStartElement(null, "event", null);
					iter.SerializeProperties(xmlWriter);
					xmlWriter.WriteEndElement();
				}
				xmlWriter.WriteEndElement();
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			// index is the read position that GetElement advances through a subtree; elementList
			// gathers parsed entries before they are copied into a typed array.
			int index = 0;
			string element = "";
			ArrayList elementList = new ArrayList();
			callHistoryId = GetElementAsInt(sXML, "callHistoryId");
			index = 0;
			elementList.Clear();
			// remoteUser entries are searched in the string returned for remoteUsers, not in the
			// whole record.
			string xmlsubtree = GetElement(sXML, "remoteUsers");
			element = GetElement(xmlsubtree, "remoteUser", ref index);
			// The loop ends on the first empty lookup result; each element found is parsed into a
			// new RemoteUser.
			while (element != "")
			{
				RemoteUser listElement = new RemoteUser();
				listElement.DeserializeProperties(element);
				elementList.Add(listElement);
				element = GetElement(xmlsubtree, "remoteUser", ref index);
			}
			// With no entries found, remoteUsers is not assigned and keeps its previous value,
			// which is null on a new object. An empty array that was written out therefore reads
			// back as null and no longer compares equal to the original.
			if (elementList.Count > 0)
			{
				remoteUsers = new RemoteUser[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					remoteUsers[iter] = (RemoteUser)elementList[iter];
				}
			}
			// Scalar fields are read from the whole record string, not from a subtree.
			startTime = GetElementAsULong(sXML, "startTime");
			startCount = GetElementAsULong(sXML, "startCount");
			duration = GetElementAsULong(sXML, "duration");
			type = GetElement(sXML, "type");
			incoming = GetElementAsBool(sXML, "incoming");
			missed = GetElementAsBool(sXML, "missed");
			isConference = GetElementAsBool(sXML, "isConference");
			lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");
			// Both resets are required. Without them, the property scan would start at the offset
			// left by the remoteUsers scan, and RemoteUser objects left in elementList would fail
			// the cast to Property.
			index = 0;
			elementList.Clear();
			xmlsubtree = GetElement(sXML, "properties");
			element = GetElement(xmlsubtree, "property", ref index);
			while (element != "")
			{
				Property listElement = new Property();
				listElement.DeserializeProperties(element);
				elementList.Add(listElement);
				element = GetElement(xmlsubtree, "property", ref index);
			}
			if (elementList.Count > 0)
			{
				properties = new Property[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					properties[iter] = (Property)elementList[iter];
				}
			}
			// Same reset before the events list, for the same reasons.
			index = 0;
			elementList.Clear();
			xmlsubtree = GetElement(sXML, "events");
			element = GetElement(xmlsubtree, "event", ref index);
			while (element != "")
			{
				HistoryEventData listElement = new HistoryEventData();
				listElement.DeserializeProperties(element);
				elementList.Add(listElement);
				element = GetElement(xmlsubtree, "event", ref index);
			}
			if (elementList.Count > 0)
			{
				events = new HistoryEventData[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					events[iter] = (HistoryEventData)elementList[iter];
				}
			}
		}

	}
}
