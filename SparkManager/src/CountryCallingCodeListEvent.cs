/*
 * Wraps an array of CountryCode entries as a BaseMessage and moves it to and from XML.
 * SerializeProperties writes one countryCallingCodeList element per entry and lets each entry
 * write its own properties inside it. DeserializeProperties reads the same repeated element name
 * with a shared offset and rebuilds the array. Equality needs base.Equals plus an ordered
 * comparison of the arrays.
 */
using System;
using System.Collections;
using System.Xml;



namespace SparkManager {
    public class CountryCallingCodeListEvent : BaseMessage {
        public CountryCode[] countryCallingCodeList;

        /// <summary>
        /// The checks use 'is null' rather than ==, so they do not call back into this operator.
        /// Two nulls are equal and one null is not; otherwise Equals decides.
        /// </summary>
        public static bool operator == (CountryCallingCodeListEvent lhs,  CountryCallingCodeListEvent rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (CountryCallingCodeListEvent lhs,  CountryCallingCodeListEvent rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            CountryCallingCodeListEvent e;

            if(!(obj is CountryCallingCodeListEvent)) {
                return(false);
            }

            // Base-class state must match before the list is examined.
            if(!base.Equals(obj)) {
                return(false);
            }

            e = (CountryCallingCodeListEvent) obj;

            // A null list never equals a non-null one, even an empty array. Two null lists fall
            // through as equal.
            if((this.countryCallingCodeList == null && e.countryCallingCodeList != null) || (this.countryCallingCodeList != null && e.countryCallingCodeList == null)) {
                return(false);
            } else {
                if(this.countryCallingCodeList != null && e.countryCallingCodeList != null) {
                    if(this.countryCallingCodeList.Length != e.countryCallingCodeList.Length) {
                        return(false);
                    }

                    // Entries are compared in order with CountryCode's != operator, so [A,B] and
                    // [B,A] are unequal.
                    for(int i = 0; i < this.countryCallingCodeList.Length; i++) {
                        if(this.countryCallingCodeList[i] != e.countryCallingCodeList[i]) {
                            return(false);
                        }
                    }
                }
            }

            return(true);
        }

        /// <summary>
        /// The hash comes only from the base class; the list does not contribute to it.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if(this.countryCallingCodeList != null) {
                CountryCode curcountryCallingCodeList;
                foreach(CountryCode xcountryCallingCodeList in this.countryCallingCodeList) {
                    curcountryCallingCodeList = xcountryCallingCodeList as CountryCode;

                    // Null entries are skipped, so [A, null, B] is written as two elements and
                    // reads back as a two-entry array.
                    if(curcountryCallingCodeList == null) {
                        continue;
                    }

                    xmlWriter.WriteStartElement(null, "countryCallingCodeList", null);
                    curcountryCallingCodeList.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// offset is passed by ref, so each GetElement call resumes past the previous match.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            int offset;
            string currCountryCallingCodeList = "";
            ArrayList thecountryCallingCodeList = new ArrayList();


            offset = 0;

            thecountryCallingCodeList.Clear();

            currCountryCallingCodeList = GetElement(sXML, "countryCallingCodeList", ref offset);

            while(currCountryCallingCodeList != "") {
                CountryCode curInstance = new CountryCode();

                curInstance.DeserializeProperties(currCountryCallingCodeList);

                thecountryCallingCodeList.Add(curInstance);

                currCountryCallingCodeList = GetElement(sXML, "countryCallingCodeList", ref offset);
            }

            // If no element was found, the field keeps its earlier value instead of becoming null
            // or empty.
            if(thecountryCallingCodeList.Count > 0) {
                this.countryCallingCodeList = new CountryCode[thecountryCallingCodeList.Count];

                for(int i = 0; i < thecountryCallingCodeList.Count; ++i) {
                    this.countryCallingCodeList[i] = (CountryCode) thecountryCallingCodeList[i];
                }
            }
        }
    }
}
