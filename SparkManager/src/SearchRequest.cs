/*
 * Describes a directory search: the text to look for, the directory type, an optional directory
 * name and a result limit. SerializeProperties writes searchString, directoryType and limit on
 * every call, and adds directoryName only when it is not null. DeserializeProperties reads all
 * four back by element name through the base helpers. Equality compares the type, the base class
 * and then the four fields, with strings compared by content.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SearchRequest : BaseRequest
    {
        public string			searchString;
        public string			directoryType;
        public string			directoryName;
        /// <summary>
        /// An int with no presence flag, so it is written on every call.
        /// </summary>
        public int				limit;
        
        
        public static bool operator == (SearchRequest lhs, SearchRequest rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }

            return lhs.Equals (rhs);
        }
        
        
        public static bool operator != (SearchRequest lhs, SearchRequest rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        /// <summary>
        /// Any one differing field, such as limit 10 against 20, returns false before the fields
        /// after it are looked at; limit is compared last.
        /// </summary>
        public override bool Equals (Object obj)
        {
            SearchRequest 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as SearchRequest == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (SearchRequest)obj;

            result = true;


            if 
            (
                ! (
                    lhs.searchString == rhs.searchString
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.directoryType == rhs.directoryType
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.directoryName == rhs.directoryName
                )
            )
            {
                return false;
            }

            if 
            (
                ! (
                    lhs.limit == rhs.limit
                )
            )
            {
                return false;
            }

            
            return result;
        }
        
        
        public override int GetHashCode ()
        {
            return (base.GetHashCode ());
        }
        
        
        public override void SerializeProperties (XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString ("searchString", searchString);
            xmlWriter.WriteElementString ("directoryType", directoryType);

            // A null directoryName leaves its element out entirely, while searchString and
            // directoryType are written even when null.
            if (directoryName != null)
            {
                xmlWriter.WriteElementString ("directoryName", directoryName);
            }

            xmlWriter.WriteElementString ("limit", Convert.ToString (limit));
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            searchString = GetElement (sXML, "searchString");
            directoryType = GetElement (sXML, "directoryType");
            // Read the same way as the other strings, whether or not the element was written.
            directoryName = GetElement (sXML, "directoryName");
            limit = GetElementAsInt (sXML, "limit");
        }
    }
}
