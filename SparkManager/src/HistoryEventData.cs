/*
 * One event in a call's history: timestamp, context and action strings plus a list of string
 * parameters. The event is written to XML, read back, and compared in order. Parameters are
 * wrapped in a parameters element with one parameter child per string. On read they are taken in
 * order as raw text from that subtree.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
	public class HistoryEventData : XMLObject
	{
		public string timestamp;
		public string context;
		public string action;
		public string[] parameters;

		public static bool operator == (HistoryEventData lhs, HistoryEventData rhs) 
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

		public static bool operator != (HistoryEventData lhs, HistoryEventData rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as HistoryEventData) == null) return false;
			if (base.Equals(obj) == false) return false;
			HistoryEventData newObj = (HistoryEventData)obj;
			if (timestamp != newObj.timestamp) return false;
			if (context != newObj.context) return false;
			if (action != newObj.action) return false;
			// Parameters are compared by position with string value equality, and null and empty
			// arrays differ.
			if (
				(parameters == null && newObj.parameters != null) 
				|| (parameters != null && newObj.parameters == null)
				)
			{
				return false;
			}
			if (parameters != null && newObj.parameters != null)
			{
				if (parameters.Length != newObj.parameters.Length) return false;
				for (int iter = 0; iter < parameters.Length; iter++)
				{
					if (parameters[iter] != newObj.parameters[iter]) return false;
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
			xmlWriter.WriteElementString("timestamp", timestamp);
			xmlWriter.WriteElementString("context", context);
			xmlWriter.WriteElementString("action", action);
			if (parameters != null)
			{
				xmlWriter.WriteStartElement(null, "parameters", null);
				// Unlike the object arrays in the other types, null strings here are not skipped;
				// each entry is passed to WriteElementString as it is.
				foreach (string iter in parameters)
				{
					xmlWriter.WriteElementString("parameter", iter);
				}
				xmlWriter.WriteEndElement();
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			int index = 0;
			string element = "";
			ArrayList elementList = new ArrayList();
			timestamp = GetElement(sXML, "timestamp");
			context = GetElement(sXML, "context");
			action = GetElement(sXML, "action");
			index = 0;
			elementList.Clear();
			string xmlsubtree = GetElement(sXML, "parameters");
			// The loop stops on the first empty result from GetElement; each result is kept as the
			// parameter text without further parsing.
			element = GetElement(xmlsubtree, "parameter", ref index);
			while (element != "")
			{
				string listElement = element;
				elementList.Add(listElement);
				element = GetElement(xmlsubtree, "parameter", ref index);
			}
			// If no parameters are found, the field is left unassigned.
			if (elementList.Count > 0)
			{
				parameters = new string[elementList.Count];
				for (int iter = 0; iter < elementList.Count; iter++)
				{
					parameters[iter] = (string)elementList[iter];
				}
			}
		}

	}
}
