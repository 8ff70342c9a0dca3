/*
 * Holds a version string and a list of ContactCache entries. The entries are written as repeated
 * contactrequest elements directly under the request, with no wrapper element, and are read back
 * by scanning the whole request for that name. Equality compares the base, then version, then the
 * entries in order.
 */
using System;
using System.Xml;
using System.Collections;
namespace SparkManager
{
	public  class ContactListRequest : BaseRequest 
    {
		public string version;
		public ContactCache[] contactrequest;

		public static  bool  operator == (ContactListRequest lhs, ContactListRequest rhs )
		{
			if (((object) lhs == null) && ((object)rhs == null) )
				return true;
			else if  ( ((object) lhs == null) || ((object)rhs == null) )
				return false;
			else
			return  lhs.Equals(rhs );
		}
			
    	public static bool operator != (ContactListRequest lhs, ContactListRequest rhs )
		{
			return !(lhs == rhs) ;
		}
		
		public override   bool Equals(object obj)
		{
			
			if (obj as ContactListRequest == null )
				return false;
			else if( base.Equals(obj)== false)
				return  false;
			
			ContactListRequest x=(ContactListRequest) obj;
			if (version != x.version)
				return false;
			else if ( (contactrequest == null && x.contactrequest != null) || 
			(contactrequest != null  && x.contactrequest == null)	)
			{
				return false;
			}
			else
			{
				if ((contactrequest != null) && ( x.contactrequest != null))
				{
					if (contactrequest.Length != x.contactrequest.Length ) 
						return false;
					// Items are compared by position through ContactCache's null-aware ==, so a
					// null slot matches only a null slot.
					for (int i = 0; i < contactrequest.Length; i++)
					{
						if (contactrequest[i] != x.contactrequest[i])
							return false;
					}
				}
			
				return true;
			}
		}

        public override int GetHashCode()
        {
            return (base.GetHashCode());
        }

		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteElementString("version", version);
			if (contactrequest != null) {
				ContactCache cont;
				ContactCache[] arrayObjs0 = contactrequest; int j0 = 0;
				for (; j0 < arrayObjs0.Length; )
				{
					cont = arrayObjs0[j0];
					// Null entries are not written, so they do not come back on reading.
					if (cont == null)
					{j0++;
					continue;}
					xmlWriter.WriteStartElement(null, "contactrequest", null);

					cont.SerializeProperties(xmlWriter);

					xmlWriter.WriteEndElement();
					j0++;
				}
			}
        }

		public override void  DeserializeProperties(string sXML)
		{
			int offset ;
			string sData="" ;
			ArrayList tempVec=new ArrayList() ;

			version=GetElement(sXML,"version");

			//parsing contactrequest
			offset=0;
			tempVec.Clear() ;
			// Scans the whole request XML, since there is no wrapper element, and stops when
			// GetElement returns an empty string.
			sData=GetElement(sXML,"contactrequest",ref offset);
			while (sData !="")
			{
				ContactCache tempItem=new ContactCache();
				tempItem.DeserializeProperties(sData);
				tempVec.Add(tempItem);
			sData = GetElement(sXML,"contactrequest",ref offset);
			}
			// When no entries are found, contactrequest keeps the value it had before.
			if (tempVec.Count > 0)
			{
				contactrequest=new ContactCache[tempVec.Count];
				
				for (int r=0;r < tempVec.Count ;r++)
				{
				contactrequest[r]=(ContactCache)tempVec[r];
				}
			}
		}
	}
}
