using System;
using System.Linq;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Dot1x authentication status update.
    /// </summary>
    public class Dot1xStatusEvent : BaseMessage
    {
        /// <summary>
        /// Dot1x authentication status code.
        /// </summary>
        public int authenticationStatusCode;

        /// <summary>
        /// Associated data.
        /// </summary>
        public string data;

        /// <summary>
        /// Equals operator
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The rhs.</param>
        /// <returns></returns>
        public static bool operator ==(Dot1xStatusEvent lhs, Dot1xStatusEvent rhs)
        {

            // Casting to object keeps the null tests from calling this operator again. Two nulls
            // are equal, one null is not, and only two non-null objects reach Equals.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not Equal operator
        /// </summary>
        /// <param name="lhs">The lhs.</param>
        /// <param name="rhs">The rhs.</param>
        /// <returns></returns>
        public static bool operator !=(Dot1xStatusEvent lhs, Dot1xStatusEvent rhs)
        {
            return (!(lhs == rhs));
        }

        /// <summary>
        /// True if the objects are equal. False otherwise.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Goes through the overloaded ==, which is true only when the cast yields null, so
            // null or another type compares unequal.
            if ((obj as Dot1xStatusEvent) == (Dot1xStatusEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    Dot1xStatusEvent compareObj = (Dot1xStatusEvent)obj;
                    // String != compares by value, so two null data fields count as equal.
                    if (!(this.authenticationStatusCode == compareObj.authenticationStatusCode))
                        return (false);
                    else if (this.data != compareObj.data)
                        return (false);
                    else
                        return (true);
                }
        }

        /// <summary>
        /// Get the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Only the base hash is used, so these fields never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("authenticationStatusCode", Convert.ToString(this.authenticationStatusCode));
            xmlWriter.WriteElementString("data", this.data);
        }

        /// <summary>
        /// Deserive the properties from a serialized XML string.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Element names here must match those written in SerializeProperties.
            this.authenticationStatusCode = this.GetElementAsInt(sXML, "authenticationStatusCode");
            this.data = this.GetElement(sXML, "data");
        }
    }
}
