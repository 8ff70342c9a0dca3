/*
 * Holds the list of group names returned for a group list request. Equality checks the base
 * response and then the names position by position. Writing wraps each name in a group element
 * inside a list element, and reading collects the group elements back in order into a new array.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    public class GetGroupListResponse : BaseResponse {
        public string[] list;

        public static bool operator ==(GetGroupListResponse lhs, GetGroupListResponse rhs) {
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

        public static bool operator !=(GetGroupListResponse lhs, GetGroupListResponse rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            GetGroupListResponse p = obj as GetGroupListResponse;
            if ((object)p == null) {
                return false;
            }

            // Check for equality on the base class if not equal then no need to go further.
            if (!base.Equals(obj)) {
                return false;
            }

            // Return true if the fields match:
            if (list == null && p.list != null || list != null && p.list == null) {
                return false;
            }
            if (list != null && p.list != null) {
                if (list.Length != p.list.Length) {
                    return false;
                }
                for (int i = 0; i < list.Length; i++) {
                    // String inequality compares by value, so ["a","b"] and a separately built
                    // ["a","b"] match.
                    if (list[i] != p.list[i]) {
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
            if (list != null) {
                xmlWriter.WriteStartElement(null,"list",null);
                // Every entry produces a group element, one per array position.
                foreach (string i in list) {
                    xmlWriter.WriteElementString("group",i);
                }
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML) {
            int elementLen = 0;
            string tmpResult = "";
            ArrayList tmpResults = new ArrayList();
            elementLen = 0;
            tmpResults.Clear();
            string elementStr = GetElement(sXML,"list");
            tmpResult = GetElement(elementStr,"group",ref elementLen);
            // Each returned string is stored as-is; the loop ends on the first empty string
            // returned.
            while (tmpResult != "") {
                string s = tmpResult;
                tmpResults.Add(s);
                tmpResult = GetElement(elementStr,"group",ref elementLen);
            }
            // With no groups read, list is left unassigned and keeps its previous value.
            if (tmpResults.Count > 0) {
                list = new string[tmpResults.Count];
                for (int i=0;i<tmpResults.Count;i++) {
                    list[i] = (string)tmpResults[i];
                }
            }
        }

    }
}
