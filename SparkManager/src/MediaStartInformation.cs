/*
 * Describes starting media for a session: the media type, the session id, and optional receive and
 * transmit media descriptions, all mapped to XML. Type and session id are always written first.
 * Each MediaInformation is wrapped in an rxMediaInfo or txMediaInfo element and skipped when null.
 * Reading mirrors this and builds a MediaInformation only when its element has content. Equality
 * checks the four fields after the operators have dealt with nulls.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class MediaStartInformation : XMLObject
    {
    
        public MediaType.TYPE mediaType;
    
        public int sessionId;
    
        /// <summary>
        /// Optional. When null, no rxMediaInfo element is written and reading leaves the field as
        /// it was.
        /// </summary>
        public MediaInformation rxMediaInfo;
    
        public MediaInformation txMediaInfo;

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise Equals compares the four
        /// fields.
        /// </summary>
        public static bool operator ==(MediaStartInformation lhs, MediaStartInformation rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MediaStartInformation lhs, MediaStartInformation rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as MediaStartInformation) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            MediaStartInformation oCompare = (MediaStartInformation) obj;

            if (this.mediaType != oCompare.mediaType) {
                return  false;
            }

            if (this.sessionId != oCompare.sessionId) {
                return  false;
            }

            // Compared with !=, so two null descriptions pass this check.
            if (this.rxMediaInfo != oCompare.rxMediaInfo) {
                return  false;
            }

            if (this.txMediaInfo != oCompare.txMediaInfo) {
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
            // Written unconditionally, so a default enum value is still sent by name.
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(this.mediaType));
            xmlWriter.WriteElementString("sessionId", System.Convert.ToString(this.sessionId));

            // Same wrapper pattern for both directions: a start element named after the field, the
            // child's properties, then the end element.
            if(this.rxMediaInfo != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "rxMediaInfo", null);

                // write properties
                this.rxMediaInfo.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }

            if(this.txMediaInfo != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "txMediaInfo", null);

                // write properties
                this.txMediaInfo.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }
        }


        public override void DeserializeProperties(string sXML)
        {
            string sValue;

            this.mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            this.sessionId = GetElementAsInt(sXML, "sessionId");

            // Receive and transmit descriptions are parsed independently, so either can be present
            // without the other.
            sValue = GetElement(sXML, "rxMediaInfo");
            if (sValue != "")
            {
                this.rxMediaInfo = new MediaInformation();
                this.rxMediaInfo.DeserializeProperties(sValue);
            }

            sValue = GetElement(sXML, "txMediaInfo");
            if (sValue != "")
            {
                this.txMediaInfo = new MediaInformation();
                this.txMediaInfo.DeserializeProperties(sValue);
            }
    }
    }
}
