/*
 * Describes a contact search: the request id, which directory to search, a set of optional text
 * criteria, paging values and two flags. Equality compares every field after the base check. When
 * written, null text criteria are left out, count and startIndex appear only when their Specified
 * flag is set, and the request id, directory type and both booleans are always present. Reading
 * sets each Specified flag from whether its element was found, so a request written without count
 * reads back with countSpecified false.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace SparkManager {
    public class SearchContactsRequest : BaseRequest {
        public int searchRequestId;
        /// <summary>
        /// Defaults to "all" until set by the caller or overwritten when reading.
        /// </summary>
        public string directoryType = "all";
        public string name;
        public string lastName;
        public string firstName;
        public string number;
        public string department;
        public string mailID;
        public string IMID;
        public string workNumber;
        public string homeNumber;
        public string mobileNumber;
        public string city;
        /// <summary>
        /// Only written when countSpecified is true; otherwise its value is ignored on write.
        /// </summary>
        public int count;
        /// <summary>
        /// Pairs with count; set by the caller before writing and from element presence when
        /// reading.
        /// </summary>
        public bool countSpecified;
        public bool advancedSearch;
        public int startIndex;
        /// <summary>
        /// Same pairing for startIndex: controls whether it is written and records whether it was
        /// read.
        /// </summary>
        public bool startIndexSpecified;
        /// <summary>
        /// Defaults to true and is always written.
        /// </summary>
        public bool optimumPerformance = true;

        public static bool operator ==(SearchContactsRequest lhs, SearchContactsRequest rhs) {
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

        public static bool operator !=(SearchContactsRequest lhs, SearchContactsRequest rhs) {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj) {
            // If parameter cannot be cast to this type return false.
            SearchContactsRequest p = obj as SearchContactsRequest;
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
            if (directoryType != p.directoryType) {
                return false;
            }
            if (name != p.name) {
                return false;
            }
            if (lastName != p.lastName) {
                return false;
            }
            if (firstName != p.firstName) {
                return false;
            }
            if (number != p.number) {
                return false;
            }
            if (department != p.department) {
                return false;
            }
            if (mailID != p.mailID) {
                return false;
            }
            if (IMID != p.IMID) {
                return false;
            }
            if (workNumber != p.workNumber) {
                return false;
            }
            if (homeNumber != p.homeNumber) {
                return false;
            }
            if (mobileNumber != p.mobileNumber) {
                return false;
            }
            if (city != p.city) {
                return false;
            }
            // count and its flag are compared separately, so count 10 with countSpecified false
            // differs from count 10 with countSpecified true, even though only the second would
            // write a count element.
            if (count != p.count) {
                return false;
            }
            if (countSpecified != p.countSpecified) {
                return false;
            }
            if (advancedSearch != p.advancedSearch) {
                return false;
            }
            if (startIndex != p.startIndex) {
                return false;
            }
            if (startIndexSpecified != p.startIndexSpecified) {
                return false;
            }
            if (optimumPerformance != p.optimumPerformance) {
                return false;
            }

            return true;
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            xmlWriter.WriteElementString("searchRequestId",Convert.ToString(searchRequestId));
            xmlWriter.WriteElementString("directoryType",directoryType);
            // Null criteria are omitted rather than written as elements.
            if (name != null) {
                xmlWriter.WriteElementString("name",name);
            }
            if (lastName != null) {
                xmlWriter.WriteElementString("lastName",lastName);
            }
            if (firstName != null) {
                xmlWriter.WriteElementString("firstName",firstName);
            }
            if (number != null) {
                xmlWriter.WriteElementString("number",number);
            }
            if (department != null) {
                xmlWriter.WriteElementString("department",department);
            }
            if (mailID != null) {
                xmlWriter.WriteElementString("mailID",mailID);
            }
            if (IMID != null) {
                xmlWriter.WriteElementString("IMID",IMID);
            }
            if (workNumber != null) {
                xmlWriter.WriteElementString("workNumber",workNumber);
            }
            if (homeNumber != null) {
                xmlWriter.WriteElementString("homeNumber",homeNumber);
            }
            if (mobileNumber != null) {
                xmlWriter.WriteElementString("mobileNumber",mobileNumber);
            }
            if (city != null) {
                xmlWriter.WriteElementString("city",city);
            }
            // Example: count 25 with countSpecified true writes a count element of "25"; with the
            // flag false nothing is written whatever count holds.
            if (countSpecified) {
                xmlWriter.WriteElementString("count",Convert.ToString(count));
            }
            // Both booleans go through WriteBoolElement and are written whether true or false.
            WriteBoolElement(xmlWriter,"advancedSearch",advancedSearch);
            if (startIndexSpecified) {
                xmlWriter.WriteElementString("startIndex",Convert.ToString(startIndex));
            }
            WriteBoolElement(xmlWriter,"optimumPerformance",optimumPerformance);
        }

        public override void DeserializeProperties(string sXML) {
            // One flag serves both optional integers; each read's result is copied into its
            // Specified field right away, before the next read overwrites it.
            bool elementExists=false;
            searchRequestId = GetElementAsInt(sXML,"searchRequestId");
            // Replaces the "all" default with what the XML holds.
            directoryType = GetElement(sXML,"directoryType");
            name = GetElement(sXML,"name");
            lastName = GetElement(sXML,"lastName");
            firstName = GetElement(sXML,"firstName");
            number = GetElement(sXML,"number");
            department = GetElement(sXML,"department");
            mailID = GetElement(sXML,"mailID");
            IMID = GetElement(sXML,"IMID");
            workNumber = GetElement(sXML,"workNumber");
            homeNumber = GetElement(sXML,"homeNumber");
            mobileNumber = GetElement(sXML,"mobileNumber");
            city = GetElement(sXML,"city");
            count = GetElementAsInt(sXML,"count", ref elementExists);
            countSpecified = elementExists;
            advancedSearch = GetElementAsBool(sXML,"advancedSearch");
            startIndex = GetElementAsInt(sXML,"startIndex", ref elementExists);
            startIndexSpecified = elementExists;
            // Likewise replaced by what GetElementAsBool returns, so the true default does not
            // carry over through reading.
            optimumPerformance = GetElementAsBool(sXML,"optimumPerformance");
        }
    }
}
