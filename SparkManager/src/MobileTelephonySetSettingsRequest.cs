/*
 * Request carrying five optional strings beyond BaseRequest. Each string is written as a
 * same-named element only when non-null, and each is read back by name. Equality needs base.Equals
 * and all five strings to match ordinally.
 */
using System;
using System.Xml;



namespace SparkManager {
    public class MobileTelephonySetSettingsRequest : BaseRequest {
        public string countryCode;
        public string phoneNumber;
        public string manufacturer;
        public string model;
        public string SMSAddress;

        /// <summary>
        /// Uses 'is null' so the operator does not call itself; one null side gives false.
        /// </summary>
        public static bool operator == (MobileTelephonySetSettingsRequest lhs,  MobileTelephonySetSettingsRequest rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonySetSettingsRequest lhs,  MobileTelephonySetSettingsRequest rhs) {
            return(!(lhs == rhs));
        }

        /// <summary>
        /// Fields are checked in declaration order after the base, and the first mismatch returns
        /// false.
        /// </summary>
        public override bool Equals(Object obj) {
            MobileTelephonySetSettingsRequest e;

            if(!(obj is MobileTelephonySetSettingsRequest)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonySetSettingsRequest) obj;

            if(this.countryCode != e.countryCode) {
                return(false);
            }

            if(this.phoneNumber != e.phoneNumber) {
                return(false);
            }

            if(this.manufacturer != e.manufacturer) {
                return(false);
            }

            if(this.model != e.model) {
                return(false);
            }

            if(this.SMSAddress != e.SMSAddress) {
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Hash is the base's alone, so the five strings never affect it.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        /// <summary>
        /// Null fields are omitted rather than written empty, so readers see the element as absent.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if(this.countryCode != null) {
                xmlWriter.WriteElementString("countryCode", this.countryCode);
            }

            if(this.phoneNumber != null) {
                xmlWriter.WriteElementString("phoneNumber", this.phoneNumber);
            }

            if(this.manufacturer != null) {
                xmlWriter.WriteElementString("manufacturer", this.manufacturer);
            }

            if(this.model != null) {
                xmlWriter.WriteElementString("model", this.model);
            }

            if(this.SMSAddress != null) {
                xmlWriter.WriteElementString("SMSAddress", this.SMSAddress);
            }
        }

        /// <summary>
        /// All five fields are overwritten from the XML in one pass; the order of these calls does
        /// not matter, since each searches by its own name.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            this.countryCode = GetElement(sXML, "countryCode");
            this.phoneNumber = GetElement(sXML, "phoneNumber");
            this.manufacturer = GetElement(sXML, "manufacturer");
            this.model = GetElement(sXML, "model");
            this.SMSAddress = GetElement(sXML, "SMSAddress");
        }
    }
}
