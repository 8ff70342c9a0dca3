/*
 * Request naming a resource and the URL to refresh it from, and its empty response. Equality
 * checks the base part, then name and url in that order, returning at the first difference. XML
 * carries them as name and url elements, written and read in the same order.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class RefreshResourceRequest : BaseRequest
    {
        /// <summary>
        /// Compared with string !=, so two values differ by content, not by reference.
        /// </summary>
        public string name;        
        public string url;

        public static bool operator ==(RefreshResourceRequest lhs, RefreshResourceRequest rhs)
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

        public static bool operator !=(RefreshResourceRequest lhs, RefreshResourceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A null or foreign obj becomes null, and the == overload settles that case from its
            // reference checks without recursing into Equals.
            if (obj as RefreshResourceRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            RefreshResourceRequest otherObj = (RefreshResourceRequest)obj;

            // Check all class specific properties
            if (this.name != otherObj.name) return false;
            // A request counts as equal only when both strings match by value, and two nulls count
            // as matching.
            if (this.url != otherObj.url) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The element names here must match the ones looked up in DeserializeProperties, or
            // the value is lost on a round trip.
            xmlWriter.WriteElementString("name", name);
            xmlWriter.WriteElementString("url", url);
        }

        public override void DeserializeProperties(string sXML)
        {
            name = GetElement(sXML, "name");
            url = GetElement(sXML, "url");
        }
    }

    public class RefreshResourceResponse : BaseResponse
    {
        public static bool operator ==(RefreshResourceResponse lhs, RefreshResourceResponse rhs)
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

        public static bool operator !=(RefreshResourceResponse lhs, RefreshResourceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // The response has no fields, so this check and base.Equals decide equality.
            if (obj as RefreshResourceResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            RefreshResourceResponse otherObj = (RefreshResourceResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
