/*
 * Carries a batch of contact search results as a message, tagged with the id of the search request
 * it answers and a result count. Equality checks the base message first, then the results array
 * element by element, then both integers, while the hash comes from the base alone. Writing
 * produces a results wrapper holding one contact element per non-null entry, followed by the two
 * integers. Reading rebuilds the array by pulling contact elements out of the results text one
 * after another.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    public class ContactsSearchEvent : BaseMessage {
        /// <summary>
        /// Null entries are skipped when written, so [a, null, b] goes out as two contact elements
        /// and reads back as an array of length 2.
        /// </summary>
        public Contact[] results;
        public int searchRequestId;
        public int resultCount;

        public static bool operator ==(ContactsSearchEvent lhs, ContactsSearchEvent rhs) {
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

        public static bool operator !=(ContactsSearchEvent lhs, ContactsSearchEvent rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            ContactsSearchEvent p = obj as ContactsSearchEvent;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (results == null && p.results != null || results != null && p.results == null) {
                return false;
            }
            if (results != null && p.results != null) {
                if (results.Length != p.results.Length) {
                    return false;
                }
                for (int i = 0; i < results.Length; i++) {
                    // Uses Contact's own inequality operator, so element comparison follows
                    // whatever Contact defines for it.
                    if (results[i] != p.results[i]) {
                        return false;
                    }
                }
            }
            if (searchRequestId != p.searchRequestId) {
                return false;
            }
            if (resultCount != p.resultCount) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Two events that differ only in results or the integers get the same hash from this
        /// method.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if (results != null) {
                xmlWriter.WriteStartElement(null,"results",null);
                foreach (Contact i in results) {
                    if (i == null) {
                        continue;
                    }
                    xmlWriter.WriteStartElement(null,"contact",null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteElementString("searchRequestId",Convert.ToString(searchRequestId));
            // resultCount is written as stored and is not derived from results.Length.
            xmlWriter.WriteElementString("resultCount",Convert.ToString(resultCount));
        }

        public override void DeserializeProperties(string sXML) {
            int elementLen = 0;
            string tmpResult = "";
            ArrayList tmpResults = new ArrayList();
            elementLen = 0;
            tmpResults.Clear();
            string elementStr = GetElement(sXML,"results");
            // The same elementLen variable is passed by reference on every call, so its value
            // carries from one call to the next; the loop stops at the first call that returns an
            // empty string.
            tmpResult = GetElement(elementStr,"contact",ref elementLen);
            while (tmpResult != "") {
                Contact s = new Contact();
                s.DeserializeProperties(tmpResult);
                tmpResults.Add(s);
                tmpResult = GetElement(elementStr,"contact",ref elementLen);
            }
            // When no contact element is found, results is not assigned and keeps whatever it held
            // before.
            if (tmpResults.Count > 0) {
                results = new Contact[tmpResults.Count];
                for (int i=0;i<tmpResults.Count;i++) {
                    results[i] = (Contact)tmpResults[i];
                }
            }
            searchRequestId = GetElementAsInt(sXML,"searchRequestId");
            resultCount = GetElementAsInt(sXML,"resultCount");
        }

    }
}
