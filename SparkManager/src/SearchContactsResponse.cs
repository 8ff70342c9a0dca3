/*
 * Answers a contact search with its request id and the matching contacts. Equality compares the
 * base, then the id, then the results arrays element by element, while the hash comes from the
 * base alone. The id is written first, then a results wrapper with one contact element per
 * non-null entry. Reading takes the id and then each contact element in turn, building a new
 * Contact from each and collecting them into an array.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    public class SearchContactsResponse : BaseResponse {
        public int searchRequestId;
        public Contact[] results;

        public static bool operator ==(SearchContactsResponse lhs, SearchContactsResponse rhs) {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs)) {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null)) {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(SearchContactsResponse lhs, SearchContactsResponse rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            SearchContactsResponse p = obj as SearchContactsResponse;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (searchRequestId != p.searchRequestId) {
                return false;
            }
            // Arrays count as unequal when only one is null; two null arrays pass on to the length
            // and element checks, which they skip.
            if (results == null && p.results != null || results != null && p.results == null) {
                return false;
            }
            if (results != null && p.results != null) {
                if (results.Length != p.results.Length) {
                    return false;
                }
                for (int i = 0; i < results.Length; i++) {
                    // Relies on Contact's inequality operator for each pair at the same position.
                    if (results[i] != p.results[i]) {
                        return false;
                    }
                }
            }

            return true;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            xmlWriter.WriteElementString("searchRequestId",Convert.ToString(searchRequestId));
            if (results != null) {
                xmlWriter.WriteStartElement(null,"results",null);
                foreach (Contact i in results) {
                    // Null entries are dropped, so [a, null] is written as one contact and reads
                    // back with length 1.
                    if (i == null) {
                        continue;
                    }
                    xmlWriter.WriteStartElement(null,"contact",null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML) {
            int elementLen = 0;
            string tmpResult = "";
            ArrayList tmpResults = new ArrayList();
            searchRequestId = GetElementAsInt(sXML,"searchRequestId");
            elementLen = 0;
            tmpResults.Clear();
            string elementStr = GetElement(sXML,"results");
            // elementLen is passed by reference on every call so its value carries between calls;
            // reading stops at the first empty string returned.
            tmpResult = GetElement(elementStr,"contact",ref elementLen);
            while (tmpResult != "") {
                Contact s = new Contact();
                s.DeserializeProperties(tmpResult);
                tmpResults.Add(s);
                tmpResult = GetElement(elementStr,"contact",ref elementLen);
            }
            // With no contacts read, results is not assigned and keeps its earlier value.
            if (tmpResults.Count > 0) {
                results = new Contact[tmpResults.Count];
                for (int i=0;i<tmpResults.Count;i++) {
                    results[i] = (Contact)tmpResults[i];
                }
            }
        }

    }
}
