/*
 * Holds three integer session readings, VLAN, RTT and extendedMaxSeqNum, and maps them to XML
 * elements of the same names. All three are always written as decimal text and always read back
 * with GetElementAsInt. The class serves as the sessionMetrics child of both AudioMediaMetrics and
 * VideoMediaMetrics. Equality compares the three integers.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;
    
    
    public class SessionMediaMetrics : XMLObject
    {
        
        public int VLAN;
        
        public int RTT;
        
        public int extendedMaxSeqNum;

        /// <summary>
        /// Because this operator compares contents, parents that compare sessionMetrics with != get
        /// content equality, and two null children count as equal.
        /// </summary>
        public static bool operator ==(SessionMediaMetrics lhs, SessionMediaMetrics rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SessionMediaMetrics lhs, SessionMediaMetrics rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as SessionMediaMetrics) == null) {
                return false;
            }

            // The base class must agree before the three integers are compared.
            if (!base.Equals(obj)) {
                return false;
            }

            SessionMediaMetrics oCompare = (SessionMediaMetrics) obj;

            if (this.VLAN != oCompare.VLAN) {
                return  false;
            }

            if (this.RTT != oCompare.RTT) {
                return  false;
            }

            if (this.extendedMaxSeqNum != oCompare.extendedMaxSeqNum) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without combining the three readings.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // These element names must match the names read in DeserializeProperties for a round
            // trip to restore the values.
            xmlWriter.WriteElementString("VLAN", System.Convert.ToString(this.VLAN));
            xmlWriter.WriteElementString("RTT", System.Convert.ToString(this.RTT));
            xmlWriter.WriteElementString("extendedMaxSeqNum", System.Convert.ToString(this.extendedMaxSeqNum));
        }
        
        public override void DeserializeProperties(string sXML)
        {
            // Each reading is looked up by its own element name, and a missing one takes whatever
            // GetElementAsInt returns.
            this.VLAN = GetElementAsInt(sXML, "VLAN");
            this.RTT = GetElementAsInt(sXML, "RTT");
            this.extendedMaxSeqNum = GetElementAsInt(sXML, "extendedMaxSeqNum");
    }
    }
}
