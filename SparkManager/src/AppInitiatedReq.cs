/*
 * Defines address-style contact details, a contact record, a cached contact entry and a pair of
 * contact limits, each able to write itself as child XML elements and to rebuild itself from an
 * XML string. A Contact holds a ContactDetails, a list of ContactNumber entries and a list of
 * Property entries, and a ContactCache holds one Contact. Writing and reading therefore recurse
 * down that tree, with each nested object placed inside a wrapper element opened by its parent.
 * Equality is value-based: each == operator handles nulls and then defers to Equals, which runs
 * the base check and then compares fields one by one.
 */
using System;
using System.Xml;
using System.Collections;
namespace SparkManager
{
    /// <summary>
    /// Address data attached to a Contact inside its details element; every field is passed to the
    /// writer, including fields that are null.
    /// </summary>
    public class ContactDetails: XMLObject 
    {
		public string nickName;
		public string middleInitials;
		public string company;
		public string street;
		public string city;
		public string state;
		public string zipCode;
		public string country;

		/// <summary>
		/// Null-aware equality: two nulls are equal and one null is not; otherwise Equals decides.
		/// The casts to object keep these null tests from calling this operator again.
		/// </summary>
		public static  bool  operator == (ContactDetails lhs, ContactDetails rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (ContactDetails lhs, ContactDetails rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			// Rejects null and other types before the cast below; the base comparison must also
			// succeed before any field is compared.
			if (obj as ContactDetails == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			ContactDetails x=(ContactDetails) obj;
			// Strings compare by value here, and the first field that differs ends the check with
			// false.
			if (nickName != x.nickName)
				return false;
			else if (middleInitials != x.middleInitials)
				return false;
			else if (company != x.company)
				return false;
			else if (street != x.street)
				return false;
			else if (city != x.city)
				return false;
			else if (state != x.state)
				return false;
			else if (zipCode != x.zipCode)
				return false;
			else if (country != x.country)
				return false;
			else
				return true;
		}

        /// <summary>
        /// The hash comes from the base class only, not from the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }

		/// <summary>
		/// Writes one child element per field in a fixed order, inside whatever element the caller
		/// has already opened (Contact opens details).
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("nickName", nickName);
			xmlWriter.WriteElementString("middleInitials", middleInitials);
			xmlWriter.WriteElementString("company", company);
			xmlWriter.WriteElementString("street", street);
			xmlWriter.WriteElementString("city", city);
			xmlWriter.WriteElementString("state", state);
			xmlWriter.WriteElementString("zipCode", zipCode);
			xmlWriter.WriteElementString("country", country);
        }

		/// <summary>
		/// Reads each field back under the same element name the writer uses.
		/// </summary>
		public override void  DeserializeProperties(string sXML)
		{
			nickName=GetElement(sXML,"nickName");
			middleInitials=GetElement(sXML,"middleInitials");
			company=GetElement(sXML,"company");
			street=GetElement(sXML,"street");
			city=GetElement(sXML,"city");
			state=GetElement(sXML,"state");
			zipCode=GetElement(sXML,"zipCode");
			country=GetElement(sXML,"country");
		}
	}
    /// <summary>
    /// A contact entry with identity, names, numbers, extra properties and optional details; Equals
    /// and both XML methods cover every field.
    /// </summary>
    public class Contact: XMLObject 
    {
		public int id;
		public string stringId;
		public string userId;
		public string lastName;
		public string firstName;
		public string displayName;
		public string group;
		public bool isBuddy;
		public string URI;
		public ContactNumber[] numberList;
		public string ringToneFilePath;
		public string imageFilePath;
		public string ldapImageFilePath;
		public string ldapImageUrl;
		public string notes;
		public string primary;
		public string shortForm;
		public Property[] properties;
		public ContactDetails details;
		public ContactDataSource.TYPE dataSource;
		public int searchRequestId;
		public int resultCount;
		/// <summary>
		/// vip is written only when vipSpecified is true, and reading sets vipSpecified from the
		/// flag that GetElementAsBool fills.
		/// </summary>
		public bool vip=false;
		public bool vipSpecified;

		public static  bool  operator == (Contact lhs, Contact rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (Contact lhs, Contact rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			if (obj as Contact == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			Contact x=(Contact) obj;
			if (id != x.id)
				return false;
			else if (stringId != x.stringId)
				return false;
			else if (userId != x.userId)
				return false;
			else if (lastName != x.lastName)
				return false;
			else if (firstName != x.firstName)
				return false;
			else if (displayName != x.displayName)
				return false;
			else if (group != x.group)
				return false;
			else if (isBuddy != x.isBuddy)
				return false;
			else if (URI != x.URI)
				return false;
			else if ( (numberList == null && x.numberList != null) || 
			(numberList != null  && x.numberList == null)	)
			{
				// Exactly one of the two lists is null, so the contacts differ.
				return false;
			}
			else
			{
				// Two null lists count as equal. Otherwise the lengths must match and items are
				// compared by position through ContactNumber's ==, so order matters: {a, b} and
				// {b, a} differ.
				if ((numberList != null) && ( x.numberList != null))
				{
					if (numberList.Length != x.numberList.Length ) 
						return false;
					for (int i = 0; i < numberList.Length; i++)
					{
						if (numberList[i] != x.numberList[i])
							return false;
					}
				}
			}				
			
			if (ringToneFilePath != x.ringToneFilePath)
				return false;
			else if (imageFilePath != x.imageFilePath)
				return false;
			else if (ldapImageFilePath != x.ldapImageFilePath)
				return false;
			else if (ldapImageUrl != x.ldapImageUrl)
				return false;
			else if (notes != x.notes)
				return false;
			else if (primary != x.primary)
				return false;
			else if (shortForm != x.shortForm)
				return false;
			else if ( (properties == null && x.properties != null) || 
			(properties != null  && x.properties == null)	)
			{
				return false;
			}
			else
			{
				if ((properties != null) && ( x.properties != null))
				{
					if (properties.Length != x.properties.Length ) 
						return false;
					for (int i = 0; i < properties.Length; i++)
					{
						if (properties[i] != x.properties[i])
							return false;
					}
				}
			}				
			
			// Uses ContactDetails' null-aware ==, so two contacts without details are equal on
			// this field.
			if (details != x.details)
				return false;
			else if (dataSource != x.dataSource)
				return false;
			else if (searchRequestId != x.searchRequestId)
				return false;
			else if (resultCount != x.resultCount)
				return false;
			else if (vip != x.vip)
				return false;
			else if (vipSpecified != x.vipSpecified)
				return false;
			else
				return true;
		}

        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }

		/// <summary>
		/// URI, ldapImageFilePath, ldapImageUrl, both lists, details and vip are left out when
		/// absent; the other strings are always passed to the writer.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("id", System.Convert.ToString(id));
			xmlWriter.WriteElementString("stringId", stringId);
			xmlWriter.WriteElementString("userId", userId);
			xmlWriter.WriteElementString("lastName", lastName);
			xmlWriter.WriteElementString("firstName", firstName);
			xmlWriter.WriteElementString("displayName", displayName);
			xmlWriter.WriteElementString("group", group);
			WriteBoolElement(xmlWriter, "isBuddy", isBuddy);

			if (URI != null) {
				xmlWriter.WriteElementString( "URI", URI);
			}			

			if (numberList != null) {
				xmlWriter.WriteStartElement(null, "numberList", null);
			ContactNumber value;
			ContactNumber[] arrayObjs0 = numberList; int j0 = 0;
			for (; j0 < arrayObjs0.Length; )
			{
				value = arrayObjs0[j0];
				// Null entries are skipped, so a list {a, null, b} writes two number elements and
				// reads back as a two-item array.
				if (value == null)
				{j0++;
				continue;}
				// Each number gets its own wrapper element, whose children are the ContactNumber
				// fields.
				xmlWriter.WriteStartElement(null, "number", null);

				value.SerializeProperties(xmlWriter);

				xmlWriter.WriteEndElement();
				j0++;
			}
				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("ringToneFilePath", ringToneFilePath);
			xmlWriter.WriteElementString("imageFilePath", imageFilePath);
			
			if (ldapImageFilePath != null) {
				xmlWriter.WriteElementString( "ldapImageFilePath", ldapImageFilePath);
			}			
			
			if (ldapImageUrl != null) {
				xmlWriter.WriteElementString( "ldapImageUrl", ldapImageUrl);
			}			
			xmlWriter.WriteElementString("notes", notes);
			xmlWriter.WriteElementString("primary", primary);
			xmlWriter.WriteElementString("shortForm", shortForm);
			if (properties != null) {
				xmlWriter.WriteStartElement(null, "properties", null);
				Property value;
				Property[] arrayObjs1 = properties; int j1 = 0;
				for (; j1 < arrayObjs1.Length; )
				{
					value = arrayObjs1[j1];
					if (value == null)
					{j1++;
					continue;}
					xmlWriter.WriteStartElement(null, "property", null);

					value.SerializeProperties(xmlWriter);

					xmlWriter.WriteEndElement();
					j1++;
				}
				xmlWriter.WriteEndElement();
			}
			if (details !=null )	
			{
				xmlWriter.WriteStartElement(null, "details", null);

				details.SerializeProperties(xmlWriter);

				xmlWriter.WriteEndElement();
			}
			// The enum is stored as its name through ContactDataSource and read back with
			// GetTypeFromName.
			xmlWriter.WriteElementString("dataSource", ContactDataSource.GetNameFromType(dataSource));
			xmlWriter.WriteElementString("searchRequestId", System.Convert.ToString(searchRequestId));
			xmlWriter.WriteElementString("resultCount", System.Convert.ToString(resultCount));
			// Written only when vipSpecified is set; this matches the ref flag that is read back
			// in DeserializeProperties.
			if (vipSpecified) {
				WriteBoolElement(xmlWriter, "vip", vip);
			}
        }

		/// <summary>
		/// Nested lists are rebuilt by pulling out their wrapper element and then scanning it for
		/// repeated child elements.
		/// </summary>
		public override void  DeserializeProperties(string sXML)
		{
			int offset ;
			string sData="" ;
			ArrayList tempVec=new ArrayList() ;
			bool vipTemp=false;

			id=GetElementAsInt(sXML,"id");
			stringId=GetElement(sXML,"stringId");
			userId=GetElement(sXML,"userId");
			lastName=GetElement(sXML,"lastName");
			firstName=GetElement(sXML,"firstName");
			displayName=GetElement(sXML,"displayName");
			group=GetElement(sXML,"group");
			isBuddy=GetElementAsBool(sXML,"isBuddy");
			URI=GetElement(sXML,"URI");
			
			//parsing ContactNumber
			string auxsXML= GetElement(sXML,"numberList");
			sData="";
			offset=0;
			tempVec.Clear() ;
			// The offset is passed by reference so that each call can continue past the previous
			// match; the loop ends when an empty string comes back.
			sData=GetElement(auxsXML,"number",ref offset);
			while (sData !="")
			{
				ContactNumber tempItem=new ContactNumber();
				tempItem.DeserializeProperties(sData);
				tempVec.Add(tempItem);
			sData = GetElement(auxsXML,"number",ref offset);
			}
			// With no number elements the array is never assigned, so numberList keeps the value
			// it had before this call (null on a new Contact).
			if (tempVec.Count > 0)
			{
				numberList=new ContactNumber[tempVec.Count];
				
				for (int r=0;r < tempVec.Count ;r++)
				{
				numberList[r]=(ContactNumber)tempVec[r];
				}
			}
			ringToneFilePath=GetElement(sXML,"ringToneFilePath");
			imageFilePath=GetElement(sXML,"imageFilePath");
			ldapImageFilePath=GetElement(sXML,"ldapImageFilePath");
			ldapImageUrl=GetElement(sXML,"ldapImageUrl");
			notes=GetElement(sXML,"notes");
			primary=GetElement(sXML,"primary");
			shortForm=GetElement(sXML,"shortForm");
			
			//parsing properties
sData="";
			// offset and tempVec are reset so that the property scan neither starts where the
			// number scan stopped nor carries its items.
			offset=0;
			tempVec.Clear() ;
			auxsXML= GetElement(sXML,"properties");
			sData=GetElement(auxsXML,"property",ref offset);
			while (sData !="")
			{
				Property tempItem=new Property();
				tempItem.DeserializeProperties(sData);
				tempVec.Add(tempItem);
			sData = GetElement(auxsXML,"property",ref offset);
			}
			if (tempVec.Count > 0)
			{
				properties=new Property[tempVec.Count];
				
				for (int r=0;r < tempVec.Count ;r++)
				{
				properties[r]=(Property)tempVec[r];
				}
			}
			// details is created only when its element has content; otherwise the field is left
			// untouched.
			auxsXML= GetElement(sXML,"details");
			if (auxsXML !="")
			{
				details=new ContactDetails();
				details.DeserializeProperties(auxsXML);
			}
			dataSource=ContactDataSource.GetTypeFromName(GetElement(sXML,"dataSource"));
			searchRequestId=GetElementAsInt(sXML,"searchRequestId");
			resultCount=GetElementAsInt(sXML,"resultCount");
			// vipTemp receives the flag that becomes vipSpecified, which decides whether vip is
			// written out again.
			vip=GetElementAsBool(sXML,"vip",ref vipTemp);
				vipSpecified=vipTemp;
		}
	}
    /// <summary>
    /// Pairs a Contact with a message, a handle and a retry count. retries starts at 1, but
    /// deserialization overwrites it with whatever GetElementAsInt returns.
    /// </summary>
    public class ContactCache: XMLObject 
    {
		public string message;
		public string handle;
		public Contact contact;
		public int retries = 1;

		public static  bool  operator == (ContactCache lhs, ContactCache rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (ContactCache lhs, ContactCache rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			if (obj as ContactCache == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			ContactCache x=(ContactCache) obj;
			if (message != x.message)
				return false;
			else if (handle != x.handle)
				return false;
			else if (contact != x.contact)
				return false;
			else if (retries != x.retries)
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
			xmlWriter.WriteElementString("message", message);
			xmlWriter.WriteElementString("handle", handle);
			// The contact is nested inside a contact element only when it is present.
			if (contact !=null )	
			{
				xmlWriter.WriteStartElement(null, "contact", null);

				contact.SerializeProperties(xmlWriter);

				xmlWriter.WriteEndElement();
			}
			xmlWriter.WriteElementString("retries", System.Convert.ToString(retries));
        }

		public override void  DeserializeProperties(string sXML)
		{
			message=GetElement(sXML,"message");
			handle=GetElement(sXML,"handle");
			string auxsXML= GetElement(sXML,"contact");
			// An empty contact fragment leaves contact unassigned.
			if (auxsXML !="")
			{
				contact=new Contact();
				contact.DeserializeProperties(auxsXML);
			}
			retries=GetElementAsInt(sXML,"retries");
		}
	}
    /// <summary>
    /// Two integer limits for contacts and their numbers, written as decimal strings and read back
    /// as integers.
    /// </summary>
    public class ContactDataRules: XMLObject 
    {
		public int maxContacts;
		public int maxContactNumbers;

		public static  bool  operator == (ContactDataRules lhs, ContactDataRules rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (ContactDataRules lhs, ContactDataRules rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			if (obj as ContactDataRules == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			ContactDataRules x=(ContactDataRules) obj;
			if (maxContacts != x.maxContacts)
				return false;
			else if (maxContactNumbers != x.maxContactNumbers)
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
			xmlWriter.WriteElementString("maxContacts", System.Convert.ToString(maxContacts));
			xmlWriter.WriteElementString("maxContactNumbers", System.Convert.ToString(maxContactNumbers));
        }

		public override void  DeserializeProperties(string sXML)
		{
			maxContacts=GetElementAsInt(sXML,"maxContacts");
			maxContactNumbers=GetElementAsInt(sXML,"maxContactNumbers");
		}
	}
}
