/*
 * Response message returning one SearchDirectory, with value equality and XML conversion. The
 * directory is written inside a searchDir element, and SearchDirectory supplies the inner content.
 * On input, that element's text is handed to a new SearchDirectory to parse.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetSearchDirectoryResponse : BaseResponse
    {

        public SearchDirectory searchDir;

        public static bool operator ==(GetSearchDirectoryResponse lhs, GetSearchDirectoryResponse rhs)
        {
            // Uses ReferenceEquals so the null checks do not recurse into this operator.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // With both sides present, Equals compares the fields.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(GetSearchDirectoryResponse lhs, GetSearchDirectoryResponse rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or another type is unequal. The base fields are compared before searchDir.
            if (obj as GetSearchDirectoryResponse == null) return false;
            else if (!base.Equals(obj)) return false;

            GetSearchDirectoryResponse msg = (GetSearchDirectoryResponse)obj;
            // Relies on SearchDirectory's inequality operator to compare the two directories.
            if(searchDir != msg.searchDir) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // With searchDir null, no element is written.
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
            // An empty result leaves searchDir as it was, rather than creating an empty directory.
            if(sElement != "") 
            {
                searchDir = new SearchDirectory();
                searchDir.DeserializeProperties(sElement);
            }

        }


    }


}
