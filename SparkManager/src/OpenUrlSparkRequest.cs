/*
 * Request carrying one URL string, and its empty response. The request adds url to equality after
 * the base comparison and writes it as a url element that DeserializeProperties reads back. The
 * response adds no fields, so its equality is just the type check plus base.Equals.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class OpenUrlRequest : BaseRequest
    {
        /// <summary>
        /// Written as element text exactly as stored; XmlTextWriter escapes characters such as
        /// &amp; and &lt; when it writes the text.
        /// </summary>
        public string url;

        public static bool operator ==(OpenUrlRequest lhs, OpenUrlRequest rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(OpenUrlRequest lhs, OpenUrlRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Going through this type's == operator with a null right side returns from its
            // reference checks, so Equals does not call itself.
            if (obj as OpenUrlRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            OpenUrlRequest otherObj = (OpenUrlRequest)obj;

            // Check all class specific properties
            if (this.url != otherObj.url) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {           
            xmlWriter.WriteElementString("url", url);
        }

        public override void DeserializeProperties(string sXML)
        {
            // Looked up by element name in the raw XML string handed in, not through an XmlReader.
            url = GetElement(sXML, "url");
        }
    }

    public class OpenUrlResponse : BaseResponse
    {
        public static bool operator ==(OpenUrlResponse lhs, OpenUrlResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(OpenUrlResponse lhs, OpenUrlResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Without fields of its own, two responses that pass this type check are equal exactly
            // when base.Equals says so.
            if (obj as OpenUrlResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            OpenUrlResponse otherObj = (OpenUrlResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
