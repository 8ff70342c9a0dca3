/*
 * Request carrying one country string beyond BaseRequest. The string is written and read as a
 * country element. Equality compares it after the base check.
 */
using System;
using System.Xml;

namespace SparkManager {
    public class MobileTelephonyGetSmsDomainsRequest : BaseRequest {
        public string country;

        /// <summary>
        /// 'is null' avoids operator recursion; one null side makes the result false.
        /// </summary>
        public static bool operator == (MobileTelephonyGetSmsDomainsRequest lhs,  MobileTelephonyGetSmsDomainsRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetSmsDomainsRequest lhs,  MobileTelephonyGetSmsDomainsRequest rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            MobileTelephonyGetSmsDomainsRequest e;

            if(!(obj is MobileTelephonyGetSmsDomainsRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetSmsDomainsRequest) obj;

            // Ordinal string comparison; a null country matches only another null.
            if(this.country != e.country) {
                return(false);
            }

            return(true);
        }

        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        /// <summary>
        /// country is written unconditionally, so the element appears even when the field is unset.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            xmlWriter.WriteElementString("country", this.country);
        }

        public override void DeserializeProperties(string sXML) {
            // The value from GetElement overwrites country, so any previous value is replaced.
            this.country = GetElement(sXML, "country");
        }
    }
}
