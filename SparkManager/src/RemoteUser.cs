/*
 * Identifies the other party of a call: display name, far-end address and extension, and a contact
 * id and key. The fields map one-to-one onto XML elements and are compared field by field.
 */
using System;
using System.Xml;

namespace SparkManager
{
	public class RemoteUser : XMLObject
	{
		public string name;
		public string farEndAddress;
		public string farEndExtension;
		public int contactId;
		public string contactKey;

		public static bool operator == (RemoteUser lhs, RemoteUser rhs) 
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

		public static bool operator != (RemoteUser lhs, RemoteUser rhs) { return !(lhs == rhs); } 
		public override bool Equals(System.Object obj) 
		{ 
			if ((obj as RemoteUser) == null) return false;
			if (base.Equals(obj) == false) return false;
			RemoteUser newObj = (RemoteUser)obj;
			if (name != newObj.name) return false;
			if (farEndAddress != newObj.farEndAddress) return false;
			if (farEndExtension != newObj.farEndExtension) return false;
			// contactId is compared numerically, and the string fields by value.
			if (contactId != newObj.contactId) return false;
			if (contactKey != newObj.contactKey) return false;

			return true; 
		} 

		public override int GetHashCode() 
		{ 
			return base.GetHashCode(); 
		} 

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("name", name);
			xmlWriter.WriteElementString("farEndAddress", farEndAddress);
			// farEndExtension and contactKey are optional and omitted when null, while name,
			// farEndAddress and contactId are always written.
			if (farEndExtension != null)
			{
				xmlWriter.WriteElementString("farEndExtension", farEndExtension);
			}
			xmlWriter.WriteElementString("contactId", Convert.ToString(contactId));
			if (contactKey != null)
			{
				xmlWriter.WriteElementString("contactKey", contactKey);
			}
		}

		public override void DeserializeProperties(string sXML)
		{
			name = GetElement(sXML, "name");
			farEndAddress = GetElement(sXML, "farEndAddress");
			// Optional fields are assigned from the lookup unconditionally, so a value set before
			// deserializing is replaced even when its element is absent.
			farEndExtension = GetElement(sXML, "farEndExtension");
			contactId = GetElementAsInt(sXML, "contactId");
			contactKey = GetElement(sXML, "contactKey");
		}

	}
}
