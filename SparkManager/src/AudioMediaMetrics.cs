#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;
    
    
    public class AudioMediaMetrics : XMLObject
    {
        
        /// <summary>
        /// Compared through SessionMediaMetrics' own == operator, which treats two nulls as equal
        /// and otherwise compares the three integer readings.
        /// </summary>
        public SessionMediaMetrics sessionMetrics;
        
        public AudioRxMediaMetrics rxMetrics;
        
        public AudioTxMediaMetrics txMetrics;
        
        public AudioRealTimeMediaMetrics realTimeMetrics;
        
        /// <summary>
        /// Travels in XML as a name through EchoCancellationState's name/type mapping, not as a
        /// number.
        /// </summary>
        public EchoCancellationState.TYPE echoCancellation;
        
        public int echoReturnLoss;
        
        public int playRecordRate;

        /// <summary>
        /// Casting to object makes the null checks reference comparisons, so this operator does not
        /// call itself. Two nulls are equal, exactly one null is unequal, and otherwise Equals
        /// decides.
        /// </summary>
        public static bool operator ==(AudioMediaMetrics lhs, AudioMediaMetrics rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(AudioMediaMetrics lhs, AudioMediaMetrics rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The as-cast gives null both for a null argument and for an object of another type.
            // Either case returns false before the hard cast below could throw.
            if ((obj as AudioMediaMetrics) == null) {
                return false;
            }

            // The base class must agree before any field of this class is compared.
            if (!base.Equals(obj)) {
                return false;
            }

            AudioMediaMetrics oCompare = (AudioMediaMetrics) obj;

            // Child objects are compared with !=, so any operator overload on the child type
            // decides whether separate instances with equal contents match.
            if (this.sessionMetrics != oCompare.sessionMetrics) {
                return  false;
            }

            if (this.rxMetrics != oCompare.rxMetrics) {
                return  false;
            }

            if (this.txMetrics != oCompare.txMetrics) {
                return  false;
            }

            if (this.realTimeMetrics != oCompare.realTimeMetrics) {
                return  false;
            }

            if (this.echoCancellation != oCompare.echoCancellation) {
                return  false;
            }

            if (this.echoReturnLoss != oCompare.echoReturnLoss) {
                return  false;
            }

            if (this.playRecordRate != oCompare.playRecordRate) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without combining any of the fields that Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // A null child is left out entirely rather than written as an empty element. On
            // reading, the missing element leaves the field untouched.
            if(this.sessionMetrics != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "sessionMetrics", null);

                // write properties
                this.sessionMetrics.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }

            if(this.rxMetrics != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "rxMetrics", null);

                // write properties
                this.rxMetrics.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }

            if(this.txMetrics != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "txMetrics", null);

                // write properties
                this.txMetrics.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }

            if(this.realTimeMetrics != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "realTimeMetrics", null);

                // write properties
                this.realTimeMetrics.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }

            // The three scalars are always written, even when zero, so a reader always finds these
            // elements.
            xmlWriter.WriteElementString("echoCancellation", EchoCancellationState.GetNameFromType(this.echoCancellation));
            xmlWriter.WriteElementString("echoReturnLoss", System.Convert.ToString(this.echoReturnLoss));
            xmlWriter.WriteElementString("playRecordRate", System.Convert.ToString(this.playRecordRate));
        }


        public override void DeserializeProperties(string sXML)
        {
            string sValue;

            // A child is created only when GetElement returns non-empty text. Otherwise the field
            // keeps its current value, which is null on a freshly constructed object.
            sValue = GetElement(sXML, "sessionMetrics");
            if (sValue != "")
            {
                this.sessionMetrics = new SessionMediaMetrics();
                this.sessionMetrics.DeserializeProperties(sValue);
            }

            sValue = GetElement(sXML, "rxMetrics");
            if (sValue != "")
            {
                this.rxMetrics = new AudioRxMediaMetrics();
                this.rxMetrics.DeserializeProperties(sValue);
            }

            sValue = GetElement(sXML, "txMetrics");
            if (sValue != "")
            {
                this.txMetrics = new AudioTxMediaMetrics();
                this.txMetrics.DeserializeProperties(sValue);
            }

            sValue = GetElement(sXML, "realTimeMetrics");
            if (sValue != "")
            {
                this.realTimeMetrics = new AudioRealTimeMediaMetrics();
                this.realTimeMetrics.DeserializeProperties(sValue);
            }

            // The name is turned back into the enum with GetTypeFromName, the inverse of the
            // GetNameFromType call used when writing.
            this.echoCancellation = EchoCancellationState.GetTypeFromName(GetElement(sXML, "echoCancellation"));
            this.echoReturnLoss = GetElementAsInt(sXML, "echoReturnLoss");
            this.playRecordRate = GetElementAsInt(sXML, "playRecordRate");
    }
    }
}
