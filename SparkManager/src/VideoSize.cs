/*
 * Stores a video width and height and maps them to width and height XML elements. Both are always
 * written as decimal integers and read back with GetElementAsInt. Equality compares the two
 * dimensions, and the operators treat two nulls as equal.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;
    
    
    public class VideoSize : XMLObject
    {
        
        public int width;
        
        public int height;

        /// <summary>
        /// VideoInformation uses this operator when comparing its size field, so this content-based
        /// rule also decides that parent's equality.
        /// </summary>
        public static bool operator ==(VideoSize lhs, VideoSize rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VideoSize lhs, VideoSize rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as VideoSize) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            VideoSize oCompare = (VideoSize) obj;

            if (this.width != oCompare.width) {
                return  false;
            }

            if (this.height != oCompare.height) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without combining width or height.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("width", System.Convert.ToString(this.width));
            xmlWriter.WriteElementString("height", System.Convert.ToString(this.height));
        }
        
        public override void DeserializeProperties(string sXML)
        {
            // Each dimension is read independently, and a missing one takes whatever
            // GetElementAsInt returns.
            this.width = GetElementAsInt(sXML, "width");
            this.height = GetElementAsInt(sXML, "height");
    }
    }
}
