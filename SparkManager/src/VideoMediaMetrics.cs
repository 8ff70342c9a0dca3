/*
 * Holds the metrics for one video window: session and window ids plus optional session, receive
 * and transmit metric objects. The two ids are always written and read as integers. Each metric
 * object is serialized inside an element named after its field only when non-null, and rebuilt on
 * read only when that element has content. Session metrics reuse SessionMediaMetrics, the same
 * type nested in the audio metrics, while receive and transmit use video-specific types. Equality
 * compares the ids and then each child object.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class VideoMediaMetrics : XMLObject
    {
    
        /// <summary>
        /// Always serialized, before any child element.
        /// </summary>
        public int sessionId;
    
        public int windowId;
    
        public SessionMediaMetrics sessionMetrics;
    
        public VideoRxMediaMetrics rxMetrics;
    
        public VideoTxMediaMetrics txMetrics;

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(VideoMediaMetrics lhs, VideoMediaMetrics rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VideoMediaMetrics lhs, VideoMediaMetrics rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as VideoMediaMetrics) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            VideoMediaMetrics oCompare = (VideoMediaMetrics) obj;

            if (this.sessionId != oCompare.sessionId) {
                return  false;
            }

            if (this.windowId != oCompare.windowId) {
                return  false;
            }

            // SessionMediaMetrics' operator makes this a content comparison, and two null children
            // also match.
            if (this.sessionMetrics != oCompare.sessionMetrics) {
                return  false;
            }

            if (this.rxMetrics != oCompare.rxMetrics) {
                return  false;
            }

            if (this.txMetrics != oCompare.txMetrics) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without mixing in the ids or children.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("sessionId", System.Convert.ToString(this.sessionId));
            xmlWriter.WriteElementString("windowId", System.Convert.ToString(this.windowId));

            // Null children are omitted entirely, so a missing element in the XML means the child
            // was null when written.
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
        }


        public override void DeserializeProperties(string sXML)
        {
            string sValue;

            this.sessionId = GetElementAsInt(sXML, "sessionId");
            this.windowId = GetElementAsInt(sXML, "windowId");

            // Each child is parsed from its element's text into a fresh instance, so nothing from
            // an earlier child object is merged in. With no element, the existing field is kept.
            sValue = GetElement(sXML, "sessionMetrics");
            if (sValue != "")
            {
                this.sessionMetrics = new SessionMediaMetrics();
                this.sessionMetrics.DeserializeProperties(sValue);
            }

            sValue = GetElement(sXML, "rxMetrics");
            if (sValue != "")
            {
                this.rxMetrics = new VideoRxMediaMetrics();
                this.rxMetrics.DeserializeProperties(sValue);
            }

            sValue = GetElement(sXML, "txMetrics");
            if (sValue != "")
            {
                this.txMetrics = new VideoTxMediaMetrics();
                this.txMetrics.DeserializeProperties(sValue);
            }
    }
    }
}
