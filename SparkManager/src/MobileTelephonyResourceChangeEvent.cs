/*
 * Event carrying four optional strings and an optional lostOrStolen flag on top of BaseMessage.
 * Strings travel as elements only when non-null, and the flag is written only when
 * lostOrStolenSpecified is set. On reading, that companion field records whether the flag was
 * parsed, so optional state round-trips. Equality compares all six fields after the base check.
 */
using System;
using System.Xml;



namespace SparkManager {
    public class MobileTelephonyResourceChangeEvent : BaseMessage {
        public string phoneNumber;
        public string manufacturer;
        public string model;
        public string SMSAddress;
        public bool lostOrStolen;
        /// <summary>
        /// This field gates writing lostOrStolen and is filled from the parse outcome when reading.
        /// </summary>
        public bool lostOrStolenSpecified;

        /// <summary>
        /// 'is null' keeps the null checks from re-entering this operator.
        /// </summary>
        public static bool operator == (MobileTelephonyResourceChangeEvent lhs,  MobileTelephonyResourceChangeEvent rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyResourceChangeEvent lhs,  MobileTelephonyResourceChangeEvent rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            MobileTelephonyResourceChangeEvent e;

            if(!(obj is MobileTelephonyResourceChangeEvent)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyResourceChangeEvent) obj;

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

            // lostOrStolen is compared even when it is not specified, so a leftover value still
            // affects equality.
            if(this.lostOrStolen != e.lostOrStolen) {
                return(false);
            }

            if(this.lostOrStolenSpecified != e.lostOrStolenSpecified) {
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Only the base hash is used; none of the six fields contribute.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            // Each string is emitted only when non-null, so a missing element stands for null.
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

            // The flag is written only when specified, which keeps false distinct from not given.
            if(this.lostOrStolenSpecified) {
                this.WriteBoolElement(xmlWriter, "lostOrStolen", this.lostOrStolen);
            }
        }

        public override void DeserializeProperties(string sXML) {
            bool success = false;
            this.phoneNumber = GetElement(sXML, "phoneNumber");
            this.manufacturer = GetElement(sXML, "manufacturer");
            this.model = GetElement(sXML, "model");
            this.SMSAddress = GetElement(sXML, "SMSAddress");
            // success reports whether a bool was read. Copying it into lostOrStolenSpecified means
            // a message without the element re-serializes without it.
            this.lostOrStolen = GetElementAsBool(sXML, "lostOrStolen", ref success);
            this.lostOrStolenSpecified = success;
        }
    }
}
