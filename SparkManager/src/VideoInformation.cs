/*
 * Describes one video window: window, session and group ids, a rank, the media direction, and
 * optional size and coordinate objects. SerializeProperties writes windowId, sessionId and the
 * direction name. It then writes the size and coordinates wrapper elements when they are non-null,
 * and finally groupId and vasRank. DeserializeProperties reads the same element names and creates
 * the nested objects only when their elements have content. The operators handle nulls before
 * delegating to Equals, which compares the ids, direction, size and rank.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class VideoInformation : XMLObject
    {
    
        public int windowId;
    
        public int sessionId;
    
        /// <summary>
        /// Travels in XML as a name through MediaDirection's name/type mapping.
        /// </summary>
        public MediaDirection.TYPE direction;
    
        /// <summary>
        /// Optional. Written only when non-null, and compared using VideoSize's overloaded ==
        /// operator.
        /// </summary>
        public VideoSize size;

        /// <summary>
        /// Optional. Written only when non-null, inside a coordinates element.
        /// </summary>
        public VideoCoordinates coordinates;
    
        public int groupId;
    
        public int vasRank;

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(VideoInformation lhs, VideoInformation rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VideoInformation lhs, VideoInformation rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as VideoInformation) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            VideoInformation oCompare = (VideoInformation) obj;

            if (this.windowId != oCompare.windowId) {
                return  false;
            }

            if (this.sessionId != oCompare.sessionId) {
                return  false;
            }

            if (this.direction != oCompare.direction) {
                return  false;
            }

            // VideoSize's operator compares width and height, so separately built sizes with the
            // same dimensions are equal. Two null sizes also match.
            if (this.size != oCompare.size) {
                return  false;
            }

            if (this.groupId != oCompare.groupId) {
                return  false;
            }

            if (this.vasRank != oCompare.vasRank) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without combining any field.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("windowId", System.Convert.ToString(this.windowId));
            xmlWriter.WriteElementString("sessionId", System.Convert.ToString(this.sessionId));
            xmlWriter.WriteElementString("direction", MediaDirection.GetNameFromType(this.direction));

            if(this.size != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "size", null);

                // write properties
                this.size.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }

            // Same wrapper pattern as size: a start element, the child's own properties, then the
            // end element.
            if (this.coordinates != null)
            {
                xmlWriter.WriteStartElement(null, "coordinates", null);
                this.coordinates.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

            // Written after the nested objects and always, even when zero.
            xmlWriter.WriteElementString("groupId", System.Convert.ToString(this.groupId));
            xmlWriter.WriteElementString("vasRank", System.Convert.ToString(this.vasRank));
        }


        public override void DeserializeProperties(string sXML)
        {
            string sValue;

            this.windowId = GetElementAsInt(sXML, "windowId");
            this.sessionId = GetElementAsInt(sXML, "sessionId");
            this.direction = MediaDirection.GetTypeFromName(GetElement(sXML, "direction"));

            sValue = GetElement(sXML, "size");
            if (sValue != "")
            {
                this.size = new VideoSize();
                this.size.DeserializeProperties(sValue);
            }

            // As with size, an empty lookup leaves coordinates unchanged.
            sValue = GetElement(sXML, "coordinates");
            if (sValue != "")
            {
                this.coordinates = new VideoCoordinates();
                this.coordinates.DeserializeProperties(sValue);
            }

            this.groupId = GetElementAsInt(sXML, "groupId");
            this.vasRank = GetElementAsInt(sXML, "vasRank");
    }
    }
}
