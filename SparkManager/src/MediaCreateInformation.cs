/*
 * Describes a media creation request by media type and session id, and maps it to two XML
 * elements: mediaType as a name and sessionId as a decimal integer. Both fields are always written
 * and always read. Equality compares both fields after the operators have dealt with nulls.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class MediaCreateInformation : XMLObject
    {
    
        public MediaType.TYPE mediaType;
    
        public int sessionId;

        /// <summary>
        /// Casting to object keeps the null checks from calling this operator again. Two nulls are
        /// equal and exactly one null is unequal.
        /// </summary>
        public static bool operator ==(MediaCreateInformation lhs, MediaCreateInformation rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MediaCreateInformation lhs, MediaCreateInformation rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as MediaCreateInformation) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            MediaCreateInformation oCompare = (MediaCreateInformation) obj;

            if (this.mediaType != oCompare.mediaType) {
                return  false;
            }

            if (this.sessionId != oCompare.sessionId) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without mixing in mediaType or sessionId.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // The type is sent as its name from MediaType's mapping. DeserializeProperties
            // reverses it with GetTypeFromName, so both sides depend on the same name table.
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(this.mediaType));
            xmlWriter.WriteElementString("sessionId", System.Convert.ToString(this.sessionId));
        }


        public override void DeserializeProperties(string sXML)
        {
            this.mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            this.sessionId = GetElementAsInt(sXML, "sessionId");
    }
    }
}
