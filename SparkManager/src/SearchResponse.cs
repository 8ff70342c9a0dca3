/*
 * Carries the entries of a search result as an array of SearchResultEntries. Each non-null entry
 * is serialized into its own searchResults element. Deserialization walks the XML with a position
 * cursor and turns every searchResults element it finds into a new entry, until GetElement yields
 * an empty string. Equality treats the array by value: either both are null, or they have the same
 * length and entries that match position by position under SearchResultEntries' == operator.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SearchResponse : BaseResponse
    {
        public SearchResultEntries[]	searchResults;
        
        
        public static bool operator == (SearchResponse lhs, SearchResponse rhs)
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
        
        
        public static bool operator != (SearchResponse lhs, SearchResponse rhs)
        {
            return ! (lhs == rhs);
        }
                
        
        public override bool Equals (Object obj)
        {
            SearchResponse 	lhs, rhs;
            bool 			result;


            if 
            (
                obj as SearchResponse == null
            )
            {
                return false;
            }
            else if (! base.Equals (obj))
            {
                return false;
            }

            lhs = this;
            rhs = (SearchResponse)obj;

            result = true;


            // A null array and a non-null array are never equal; two null arrays pass both checks
            // and count as equal.
            if 
            (
                (
                    lhs.searchResults == null && 
                    rhs.searchResults != null
                ) 
            ||
                (
                    lhs.searchResults != null && 
                    rhs.searchResults == null
                )
            )
            {
                return false;
            }

            if
            (
                lhs.searchResults != null && 
                rhs.searchResults != null
            )
            {
                // Lengths are compared first so the loop can index both arrays with the same x;
                // for example, lengths 3 and 2 return false here.
                if (! (lhs.searchResults.Length == rhs.searchResults.Length))
                    return false;

                for (int x = 0; x < lhs.searchResults.Length; x++)
                {
                    if 
                    (
                        ! (
                            lhs.searchResults[x] == rhs.searchResults[x]
                        )
                    )
                    {
                        return false;
                    }
                } 
            }

            
            return result;
        }
        
        
        public override int GetHashCode ()
        {
            return (base.GetHashCode ());
        }
        
        
        public override void SerializeProperties (XmlTextWriter xmlWriter)
        {
            if (searchResults != null)
            {
                foreach (SearchResultEntries element in searchResults)
                {
                    // Null entries are skipped, so an array [a, null, b] is written as two
                    // searchResults elements and reads back as an array of length 2.
                    if (element == null)
                        continue;
                    
                    xmlWriter.WriteStartElement (null, "searchResults", null);

                    element.SerializeProperties (xmlWriter);

                    xmlWriter.WriteEndElement ();
                } 
            }
        }
        
        
        public override void DeserializeProperties (string sXML)
        {
            int             pos;
            string          strXmlOut = "";
            System.Collections.ArrayList  alist = new System.Collections.ArrayList ();
            
            // pos starts at 0 and is passed by ref to every GetElement call; since sXML never
            // changes, the loop moves on only through what GetElement does to pos.
            pos = 0;
            alist.Clear ();
            strXmlOut = GetElement (sXML, "searchResults", ref pos);

            while (strXmlOut != "")
            {
                SearchResultEntries element;
                
                element = new SearchResultEntries ();
                
                element.DeserializeProperties (strXmlOut);
                alist.Add (element);
                strXmlOut = GetElement (sXML, "searchResults", ref pos);
            }

            // If no elements were found, searchResults is left untouched, so a fresh object keeps
            // null rather than getting an empty array.
            if (alist.Count > 0)
            {
                // The ArrayList is copied into a typed array sized to exactly the number of
                // entries found.
                searchResults = new SearchResultEntries[alist.Count];

                for (int x = 0; x < alist.Count; x++)
                {
                    searchResults[x] = (SearchResultEntries)alist[x];
                }
            }  
        }
    }
}
