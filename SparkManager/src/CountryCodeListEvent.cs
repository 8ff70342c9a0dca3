/*
 * Carries a CountryCode array under the repeated element name countryCodeList. Serialization
 * writes one element per non-null entry, and deserialization collects matches in order into a new
 * array. Equality combines base.Equals with an ordered, element-wise array comparison.
 */
using System;
using System.Collections;
using System.Xml;



namespace SparkManager {
    public class CountryCodeListEvent : BaseMessage {
        public CountryCode[] countryCodeList;

        /// <summary>
        /// 'is null' avoids recursion into this operator; only when both sides are non-null does
        /// Equals run.
        /// </summary>
        public static bool operator == (CountryCodeListEvent lhs,  CountryCodeListEvent rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (CountryCodeListEvent lhs,  CountryCodeListEvent rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            CountryCodeListEvent e;

            if(!(obj is CountryCodeListEvent)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (CountryCodeListEvent) obj;

            // Null versus non-null is unequal; for example, null versus an empty array returns
            // false. Both null counts as equal.
            if((this.countryCodeList == null && e.countryCodeList != null) || (this.countryCodeList != null && e.countryCodeList == null)) {
                return(false);
            } else {
                if(this.countryCodeList != null && e.countryCodeList != null) {
                    if(this.countryCodeList.Length != e.countryCodeList.Length) {
                        return(false);
                    }

                    // Lengths already match here, so position i pairs up entries in the same
                    // order.
                    for(int i = 0; i < this.countryCodeList.Length; i++) {
                        if(this.countryCodeList[i] != e.countryCodeList[i]) {
                            return(false);
                        }
                    }
                }
            }

            return(true);
        }

        /// <summary>
        /// The hash is the base's alone, so two events that differ only in their lists can hash
        /// alike.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if(this.countryCodeList != null) {
                CountryCode curcountryCodeList;
                foreach(CountryCode xcountryCodeList in this.countryCodeList) {
                    curcountryCodeList = xcountryCodeList as CountryCode;

                    // A null slot produces no element at all, so a round trip drops it and
                    // shortens the array.
                    if(curcountryCodeList == null) {
                        continue;
                    }

                    xmlWriter.WriteStartElement(null, "countryCodeList", null);
                    curcountryCodeList.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        public override void DeserializeProperties(string sXML) {
            int offset;
            string currCountryCodeList = "";
            ArrayList thecountryCodeList = new ArrayList();


            offset = 0;

            thecountryCodeList.Clear();

            currCountryCodeList = GetElement(sXML, "countryCodeList", ref offset);

            // Each match becomes a new CountryCode built from the returned text, and scanning
            // continues from the advanced offset until GetElement yields an empty string.
            while(currCountryCodeList != "") {
                CountryCode curInstance = new CountryCode();

                curInstance.DeserializeProperties(currCountryCodeList);

                thecountryCodeList.Add(curInstance);

                currCountryCodeList = GetElement(sXML, "countryCodeList", ref offset);
            }

            // With zero matches the existing countryCodeList is left untouched.
            if(thecountryCodeList.Count > 0) {
                this.countryCodeList = new CountryCode[thecountryCodeList.Count];

                for(int i = 0; i < thecountryCodeList.Count; ++i) {
                    this.countryCodeList[i] = (CountryCode) thecountryCodeList[i];
                }
            }
        }
    }
}
