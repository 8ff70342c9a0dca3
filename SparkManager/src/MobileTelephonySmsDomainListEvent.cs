/*
 * Packs an array of SmsDomain entries into a BaseMessage and back. Serialization emits a
 * domainList element around each non-null entry. Deserialization repeatedly pulls domainList
 * elements using a shared offset and builds a fresh array. Equality is base.Equals plus an ordered
 * comparison of the arrays.
 */
using System;
using System.Collections;
using System.Xml;



namespace SparkManager {
    public class MobileTelephonySmsDomainListEvent : BaseMessage {
        public SmsDomain[] domainList;

        /// <summary>
        /// 'is null' prevents recursion into this operator; non-null pairs go to Equals.
        /// </summary>
        public static bool operator == (MobileTelephonySmsDomainListEvent lhs,  MobileTelephonySmsDomainListEvent rhs) {
            if(lhs is null && rhs is null) {
                return(true);
            }

            if(lhs is null || rhs is null) {
                return(false);
            }

            return(lhs.Equals(rhs));
        }

        public static bool operator != (MobileTelephonySmsDomainListEvent lhs,  MobileTelephonySmsDomainListEvent rhs) {
            return(!(lhs == rhs));
        }

        public override bool Equals(Object obj) {
            MobileTelephonySmsDomainListEvent e;

            if(!(obj is MobileTelephonySmsDomainListEvent)) {
                return(false);
            }

            // The base comparison comes first, so a base mismatch skips the array work.
            if(!base.Equals(obj)) {
                return(false);
            }

            e = (MobileTelephonySmsDomainListEvent) obj;

            // A null array and any non-null array, including an empty one, are unequal; two nulls
            // are equal.
            if((this.domainList == null && e.domainList != null) || (this.domainList != null && e.domainList == null)) {
                return(false);
            } else {
                if(this.domainList != null && e.domainList != null) {
                    if(this.domainList.Length != e.domainList.Length) {
                        return(false);
                    }

                    // Pairs are compared by position with SmsDomain's !=, so reordering makes the
                    // events unequal.
                    for(int i = 0; i < this.domainList.Length; i++) {
                        if(this.domainList[i] != e.domainList[i]) {
                            return(false);
                        }
                    }
                }
            }

            return(true);
        }

        /// <summary>
        /// Hashes from the base class only.
        /// </summary>
        public override int GetHashCode() {
            return(base.GetHashCode());
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter) {
            if(this.domainList != null) {
                SmsDomain curdomainList;
                foreach(SmsDomain xdomainList in this.domainList) {
                    curdomainList = xdomainList as SmsDomain;

                    // Null entries are skipped entirely and do not come back when the XML is read.
                    if(curdomainList == null) {
                        continue;
                    }

                    xmlWriter.WriteStartElement(null, "domainList", null);
                    curdomainList.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// offset is threaded by ref through every GetElement call, so matches are consumed left to
        /// right.
        /// </summary>
        public override void DeserializeProperties(string sXML) {
            int offset;
            string currDomainList = "";
            ArrayList thedomainList = new ArrayList();


            offset = 0;

            thedomainList.Clear();

            currDomainList = GetElement(sXML, "domainList", ref offset);

            // Each non-empty result becomes a new SmsDomain; the first empty result ends the scan.
            while(currDomainList != "") {
                SmsDomain curInstance = new SmsDomain();

                curInstance.DeserializeProperties(currDomainList);

                thedomainList.Add(curInstance);

                currDomainList = GetElement(sXML, "domainList", ref offset);
            }

            // No matches leaves domainList as it was, rather than clearing it.
            if(thedomainList.Count > 0) {
                this.domainList = new SmsDomain[thedomainList.Count];

                for(int i = 0; i < thedomainList.Count; ++i) {
                    this.domainList[i] = (SmsDomain) thedomainList[i];
                }
            }
        }
    }
}
