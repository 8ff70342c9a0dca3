/*
 * Carries one SearchDirectory in a request message, compares it by value and converts it to and
 * from XML. When serialized, the nested object is wrapped in a searchDir element and writes its
 * own properties inside that element. When deserialized, the text of the searchDir element is
 * passed to a new SearchDirectory to parse.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class AddSearchDirectoryRequest : BaseRequest
    {

        public SearchDirectory searchDir;

        public static bool operator ==(AddSearchDirectoryRequest lhs, AddSearchDirectoryRequest rhs)
        {
            // ReferenceEquals is used instead of == because == on this type would call this
            // operator again and recurse without end.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // Both sides are non-null at this point, so Equals decides by comparing values.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(AddSearchDirectoryRequest lhs, AddSearchDirectoryRequest rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The as-cast yields null for a null argument or any other type, so those compare
            // unequal. The base message fields are checked before the nested directory.
            if (obj as AddSearchDirectoryRequest == null) return false;
            else if (!base.Equals(obj)) return false;

            AddSearchDirectoryRequest msg = (AddSearchDirectoryRequest)obj;
            if(searchDir != msg.searchDir) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null searchDir writes no element at all, so it reads back as absent.
            if(searchDir != null) 
            {
                xmlWriter.WriteStartElement(null, "searchDir", null);
                searchDir.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string sElement;
            
            sElement = GetElement(sXML, "searchDir");
            // An empty result skips creating the directory, so searchDir keeps its prior value,
            // which is null on a new object.
            if(sElement != "") 
            {
                searchDir = new SearchDirectory();
                searchDir.DeserializeProperties(sElement);
            }

        }


    }


}
