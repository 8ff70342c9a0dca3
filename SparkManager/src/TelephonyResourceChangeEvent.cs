/*
 * Event carrying extension and password strings beyond BaseMessage. Each is written as an element
 * only when non-null and read back by name. Equality compares both ordinally after base.Equals.
 */
using System;
using System.Xml;

namespace SparkManager {
    public class TelephonyResourceChangeEvent : BaseMessage {
        public string extension;
        public string password;

        /// <summary>
        /// 'is null' avoids recursion; one null operand gives false.
        /// </summary>
        public static bool operator == (TelephonyResourceChangeEvent lhs,  TelephonyResourceChangeEvent rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (TelephonyResourceChangeEvent lhs,  TelephonyResourceChangeEvent rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            TelephonyResourceChangeEvent e;

            if(!(obj is TelephonyResourceChangeEvent)) {
                return(false);
            }

            if(!base.Equals(obj)) {
                return(false);
            }

            e = (TelephonyResourceChangeEvent) obj;

            if(this.extension != e.extension) {
                return(false);
            }

            // Both strings must match exactly; null equals only null.
            if(this.password != e.password) {
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Only the base hash is used; extension and password do not affect it.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        /// <summary>
        /// A null field produces no element, so the reader sees it as absent.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if(this.extension != null) {
                xmlWriter.WriteElementString("extension", this.extension);
            }

            if(this.password != null) {
                xmlWriter.WriteElementString("password", this.password);
            }
        }

        /// <summary>
        /// Both fields are replaced by whatever GetElement returns for their names.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            this.extension = GetElement(sXML, "extension");
            this.password = GetElement(sXML, "password");
        }
    }
}
