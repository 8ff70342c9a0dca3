/*
 * Criteria for selecting instant messages: an optional nested user-name filter and an optional
 * call-history id with its own specified flag. The two are serialized and read back independently.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class IMFilter : XMLObject
	{
		public IMFilterByUserName byUserName;
		public int byCallHistoryId;
		public bool byCallHistoryIdSpecified;

		public static bool operator == (IMFilter lhs, IMFilter rhs) 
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

		public static bool operator != (IMFilter lhs, IMFilter rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as IMFilter) == null) return false;
			if (base.Equals(obj) == false) return false;
			IMFilter newObj = (IMFilter)obj;
			if (byUserName != newObj.byUserName) return false;
			// byCallHistoryId is compared even when byCallHistoryIdSpecified is false.
			if (byCallHistoryId != newObj.byCallHistoryId) return false;
			if (byCallHistoryIdSpecified != newObj.byCallHistoryIdSpecified) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			if (byUserName != null)
			{
				xmlWriter.WriteStartElement(null, "byUserName", null);
				byUserName.SerializeProperties(xmlWriter);
				xmlWriter.WriteEndElement();
			}
			// The id is written only when flagged, so both criteria, one of them or neither may
			// appear in the output.
			if (byCallHistoryIdSpecified) 
			{
				xmlWriter.WriteElementString("byCallHistoryId", Convert.ToString(byCallHistoryId));
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			// gotElement becomes byCallHistoryIdSpecified, so that flag reflects whether
			// byCallHistoryId was present in the input.
			bool gotElement = false;
			string sElement = GetElement(sXML, "byUserName");
			// byUserName is built only from non-empty text; otherwise it keeps its current value.
			if (sElement != "")
			{
				byUserName = new IMFilterByUserName();
				byUserName.DeserializeProperties(sElement);
			}
			byCallHistoryId = GetElementAsInt(sXML, "byCallHistoryId", ref gotElement);
			byCallHistoryIdSpecified = gotElement;
		}

	}
}
