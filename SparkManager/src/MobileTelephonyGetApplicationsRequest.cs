/*
 * Request carrying a single language string on top of BaseRequest. It writes that string as a
 * language element and reads it back by name. Equality also requires matching language values.
 */
using System;
using System.Xml;

namespace SparkManager {
    public class MobileTelephonyGetApplicationsRequest : BaseRequest {
        public string language;

        /// <summary>
        /// 'is null' keeps these checks from re-entering the operator. Two nulls are equal.
        /// </summary>
        public static bool operator == (MobileTelephonyGetApplicationsRequest lhs,  MobileTelephonyGetApplicationsRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyGetApplicationsRequest lhs,  MobileTelephonyGetApplicationsRequest rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            MobileTelephonyGetApplicationsRequest e;

            if(!(obj is MobileTelephonyGetApplicationsRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyGetApplicationsRequest) obj;

            // This is an ordinal string comparison; null equals only null.
            if(this.language != e.language) {
                return(false);
            }

            return(true);
        }

        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            // language is written without a null check, unlike the optional fields in other
            // messages here.
            xmlWriter.WriteElementString("language", this.language);
        }

        public override void DeserializeProperties(string sXML) {
            // The result of GetElement replaces language outright, whatever it was before.
            this.language = GetElement(sXML, "language");
        }
    }
}
