/*
 * Groups the transmit-side audio metrics: two nested metric objects around one integer reading,
 * written to XML in the order commonRxTx, audioOnlyRxTx, commonTx. Nested objects are wrapped in
 * elements named after their fields and are written only when non-null. On reading they are
 * rebuilt only when their element has content. The integer is always written and always read. The
 * operators handle nulls before Equals compares the three fields.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class AudioTxMediaMetrics : XMLObject
    {
    
        public CommonRxTxMediaMetrics commonRxTx;
    
        /// <summary>
        /// Always serialized, so a zero value is still sent as an element.
        /// </summary>
        public int audioOnlyRxTx;
    
        public CommonTxMediaMetrics commonTx;

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(AudioTxMediaMetrics lhs, AudioTxMediaMetrics rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(AudioTxMediaMetrics lhs, AudioTxMediaMetrics rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as AudioTxMediaMetrics) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            AudioTxMediaMetrics oCompare = (AudioTxMediaMetrics) obj;

            if (this.commonRxTx != oCompare.commonRxTx) {
                return  false;
            }

            if (this.audioOnlyRxTx != oCompare.audioOnlyRxTx) {
                return  false;
            }

            if (this.commonTx != oCompare.commonTx) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without combining the three fields.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // A null commonRxTx produces no element, so the reader below leaves that field as it
            // was.
            if(this.commonRxTx != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "commonRxTx", null);

                // write properties
                this.commonRxTx.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }
            
            // Written between the two nested objects, with no null check needed since it is an
            // int.
            xmlWriter.WriteElementString("audioOnlyRxTx", System.Convert.ToString(this.audioOnlyRxTx));

            if(this.commonTx != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "commonTx", null);

                // write properties
                this.commonTx.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }
        }


        public override void DeserializeProperties(string sXML)
        {
            string sValue;

            sValue = GetElement(sXML, "commonRxTx");
            // Only non-empty element text creates a new child. The child's own
            // DeserializeProperties then parses that inner text.
            if (sValue != "")
            {
                this.commonRxTx = new CommonRxTxMediaMetrics();
                this.commonRxTx.DeserializeProperties(sValue);
            }

            // Read unconditionally, unlike the nested objects. Whatever GetElementAsInt returns
            // for a missing element becomes the value.
            this.audioOnlyRxTx = GetElementAsInt(sXML, "audioOnlyRxTx");

            sValue = GetElement(sXML, "commonTx");
            if (sValue != "")
            {
                this.commonTx = new CommonTxMediaMetrics();
                this.commonTx.DeserializeProperties(sValue);
            }
    }
    }
}
