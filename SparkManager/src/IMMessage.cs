/*
 * A single instant message with its text, a string timestamp and a direction flag. Each field maps
 * to one XML element of the same name, and equality requires all three to match after the base
 * check.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class IMMessage : XMLObject
	{
		public string message;
		public string timestamp;
		public bool incoming;

		public static bool operator == (IMMessage lhs, IMMessage rhs) 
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

		public static bool operator != (IMMessage lhs, IMMessage rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as IMMessage) == null) return false;
			if (base.Equals(obj) == false) return false;
			IMMessage newObj = (IMMessage)obj;
			// Strings compare by value, so equal text held in different instances matches.
			if (message != newObj.message) return false;
			if (timestamp != newObj.timestamp) return false;
			if (incoming != newObj.incoming) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			// message and timestamp are written without null checks, unlike the optional strings
			// in RemoteUser.
			xmlWriter.WriteElementString("message", message);
			xmlWriter.WriteElementString("timestamp", timestamp);
			WriteBoolElement(xmlWriter, "incoming", incoming);
		}

		public override void DeserializeProperties(string sXML)
		{
			message = GetElement(sXML, "message");
			timestamp = GetElement(sXML, "timestamp");
			incoming = GetElementAsBool(sXML, "incoming");
		}

	}
}
