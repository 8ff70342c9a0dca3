/*
 * Holds an array of MobileApplication entries as a BaseMessage, with XML round-tripping and value
 * equality. Each non-null entry is written inside its own ApplicationList element, and reading
 * scans that element name repeatedly with an advancing offset to rebuild the array in document
 * order.
 */
using System;
using System.Collections;
using System.Xml;



namespace SparkManager {
    public class MobileTelephonyApplicationListEvent : BaseMessage {
        public MobileApplication[] ApplicationList;

        /// <summary>
        /// Null handling uses 'is null' so the operator never re-enters itself; the non-null case
        /// defers to Equals.
        /// </summary>
        public static bool operator == (MobileTelephonyApplicationListEvent lhs,  MobileTelephonyApplicationListEvent rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonyApplicationListEvent lhs,  MobileTelephonyApplicationListEvent rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            MobileTelephonyApplicationListEvent e;

            if(!(obj is MobileTelephonyApplicationListEvent)) {
                return(false);
            }

            // The base comparison runs before the cast and the list checks, so any base mismatch
            // exits early.
            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonyApplicationListEvent) obj;

            // Arrays must be both null or both non-null; null and an empty array are treated as
            // different.
            if((this.ApplicationList == null && e.ApplicationList != null) || (this.ApplicationList != null && e.ApplicationList == null)) {
                return(false);
            } else {
                if(this.ApplicationList != null && e.ApplicationList != null) {
                    if(this.ApplicationList.Length != e.ApplicationList.Length) {
                        return(false);
                    }

                    // The comparison uses MobileApplication's != for each position, so order is
                    // significant.
                    for(int i = 0; i < this.ApplicationList.Length; i++) {
                        if(this.ApplicationList[i] != e.ApplicationList[i]) {
                            return(false);
                        }
                    }
                }
            }

            return(true);
        }

        /// <summary>
        /// The hash is taken only from the base class, independent of ApplicationList.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if(this.ApplicationList != null) {
                MobileApplication curApplicationList;
                foreach(MobileApplication xApplicationList in this.ApplicationList) {
                    curApplicationList = xApplicationList as MobileApplication;

                    // Null entries emit nothing, so after deserializing they disappear and later
                    // entries shift down.
                    if(curApplicationList == null) {
                        continue;
                    }

                    xmlWriter.WriteStartElement(null, "ApplicationList", null);
                    curApplicationList.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// The offset starts at zero and is shared by reference with GetElement, which advances it
        /// past each ApplicationList match.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            int offset;
            string currApplicationList = "";
            ArrayList theApplicationList = new ArrayList();


            offset = 0;

            theApplicationList.Clear();

            currApplicationList = GetElement(sXML, "ApplicationList", ref offset);

            // The loop ends at the first empty result; three matches give three MobileApplication
            // objects in document order.
            while(currApplicationList != "") {
                MobileApplication curInstance = new MobileApplication();

                curInstance.DeserializeProperties(currApplicationList);

                theApplicationList.Add(curInstance);

                currApplicationList = GetElement(sXML, "ApplicationList", ref offset);
            }

            // Without matches the field is not reassigned, so a previously set array survives.
            if(theApplicationList.Count > 0) {
                this.ApplicationList = new MobileApplication[theApplicationList.Count];

                for(int i = 0; i < theApplicationList.Count; ++i) {
                    this.ApplicationList[i] = (MobileApplication) theApplicationList[i];
                }
            }
        }
    }
}
