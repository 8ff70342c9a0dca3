/*
 * Represents one number or handle of a contact, written as children of the number element that
 * Contact opens and read back from that fragment. The three enum fields travel as names, converted
 * by their type helpers on both write and read. Equality is field by field after the base check.
 */
using System;
using System.Xml;
namespace SparkManager
{
    public class ContactNumber: XMLObject 
    {
		public string data;
		public ContactNumberType.TYPE type;
		public bool speedDial;
		public string fnKey;
		public string favorite;
		public string favPos;
		public string shortForm;
		public HandleType.TYPE handleType;
		public HandleSubtype.TYPE handleSubtype;

		public static  bool  operator == (ContactNumber lhs, ContactNumber rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (ContactNumber lhs, ContactNumber rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			if (obj as ContactNumber == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			ContactNumber x=(ContactNumber) obj;
			// type, handleType and handleSubtype compare as enum values, and the string fields
			// compare by value.
			if (data != x.data)
				return false;
			else if (type != x.type)
				return false;
			else if (speedDial != x.speedDial)
				return false;
			else if (fnKey != x.fnKey)
				return false;
			else if (favorite != x.favorite)
				return false;
			else if (favPos != x.favPos)
				return false;
			else if (shortForm != x.shortForm)
				return false;
			else if (handleType != x.handleType)
				return false;
			else if (handleSubtype != x.handleSubtype)
				return false;
			else
				return true;
		}

        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("data", data);
			xmlWriter.WriteElementString("type", ContactNumberType.GetNameFromType(type));
			// speedDial goes through the shared bool writer, which matches GetElementAsBool on
			// read.
			WriteBoolElement(xmlWriter, "speedDial", speedDial);
			xmlWriter.WriteElementString("fnKey", fnKey);
			xmlWriter.WriteElementString("favorite", favorite);
			xmlWriter.WriteElementString("favPos", favPos);
			xmlWriter.WriteElementString("shortForm", shortForm);
			xmlWriter.WriteElementString("handleType", HandleType.GetNameFromType(handleType));
			xmlWriter.WriteElementString("handleSubtype", HandleSubtype.GetNameFromType(handleSubtype));
        }

		public override void  DeserializeProperties(string sXML)
		{
			data=GetElement(sXML,"data");
			// The name from the XML is mapped back to the enum; what a missing or unknown name
			// produces depends on GetTypeFromName.
			type=ContactNumberType.GetTypeFromName(GetElement(sXML,"type"));
			speedDial=GetElementAsBool(sXML,"speedDial");
			fnKey=GetElement(sXML,"fnKey");
			favorite=GetElement(sXML,"favorite");
			favPos=GetElement(sXML,"favPos");
			shortForm=GetElement(sXML,"shortForm");
			handleType=HandleType.GetTypeFromName(GetElement(sXML,"handleType"));
			handleSubtype=HandleSubtype.GetTypeFromName(GetElement(sXML,"handleSubtype"));
		}
	}
}
