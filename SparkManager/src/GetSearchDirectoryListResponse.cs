/*
 * Response message carrying a SearchDirectorySettings object, with value equality and XML
 * conversion. The settings object is wrapped in a searchDirList element and writes its own
 * contents inside it. On input, the text of that element goes to a new SearchDirectorySettings to
 * parse. Both directions depend on the element name searchDirList matching.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetSearchDirectoryListResponse : BaseResponse
    {

        public SearchDirectorySettings searchDirList;

        public static bool operator ==(GetSearchDirectoryListResponse lhs, GetSearchDirectoryListResponse rhs)
        {
            // ReferenceEquals lets both-null and one-null cases be settled without re-entering
            // this operator.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // Both are non-null, so the field-by-field comparison in Equals applies.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(GetSearchDirectoryListResponse lhs, GetSearchDirectoryListResponse rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or another type is unequal. The base fields are checked before the settings.
            if (obj as GetSearchDirectoryListResponse == null) return false;
            else if (!base.Equals(obj)) return false;

            GetSearchDirectoryListResponse msg = (GetSearchDirectoryListResponse)obj;
            // Settings are compared with SearchDirectorySettings' inequality operator.
            if(searchDirList != msg.searchDirList) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null list writes nothing, so the reader later finds no searchDirList element.
            if(searchDirList != null) 
            {
                xmlWriter.WriteStartElement(null, "searchDirList", null);
                searchDirList.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string sElement;
            
            sElement = GetElement(sXML, "searchDirList");
            // On an empty result searchDirList keeps its previous value, which is null on a new
            // object.
            if(sElement != "") 
            {
                searchDirList = new SearchDirectorySettings();
                searchDirList.DeserializeProperties(sElement);
            }

        }


    }


}
