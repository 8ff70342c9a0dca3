/*
 * Request message that carries a SearchDirectory, with value equality and XML conversion. The
 * directory is nested inside a searchDir element, and SearchDirectory writes and parses its own
 * contents. The outgoing and incoming sides depend on sharing that element name.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class ChangeSearchDirectoryRequest : BaseRequest
    {

        public SearchDirectory searchDir;

        public static bool operator ==(ChangeSearchDirectoryRequest lhs, ChangeSearchDirectoryRequest rhs)
        {
            // Both null counts as equal. ReferenceEquals avoids recursing into this same operator.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // With both sides present, the decision goes to the overridden Equals.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ChangeSearchDirectoryRequest lhs, ChangeSearchDirectoryRequest rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Rejects null and other types, then requires the base message fields to match.
            if (obj as ChangeSearchDirectoryRequest == null) return false;
            else if (!base.Equals(obj)) return false;

            ChangeSearchDirectoryRequest msg = (ChangeSearchDirectoryRequest)obj;
            // The nested directories are compared with SearchDirectory's own inequality operator.
            if(searchDir != msg.searchDir) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Skipping a null searchDir means the output has no searchDir element, not an empty
            // one.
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
            // When the element is missing or empty, searchDir is left unchanged instead of being
            // set to a blank object.
            if(sElement != "") 
            {
                searchDir = new SearchDirectory();
                searchDir.DeserializeProperties(sElement);
            }

        }


    }


}
