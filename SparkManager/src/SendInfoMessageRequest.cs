using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// The info (http) message request.
    /// </summary>
    public class SendInfoMessageRequest : BaseRequest
    {
        /// <summary>
        /// The http data associated with the request.
        /// </summary>
        public string data;

        /// <summary>
        /// The http request type.
        /// </summary>
        public InfoType.TYPE type;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(SendInfoMessageRequest lhs, SendInfoMessageRequest rhs)
        {

            // Casting to object keeps these checks off the overloaded operator; both null is
            // equal, one null is not.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equal operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are not equal. False otherwise.</returns>
        public static bool operator !=(SendInfoMessageRequest lhs, SendInfoMessageRequest rhs)
        {
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // True only when obj is null or another type, since the cast then yields null.
            if ((obj as SendInfoMessageRequest) == (SendInfoMessageRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    SendInfoMessageRequest compareObj = (SendInfoMessageRequest)obj;
                    // data compares by string value with two nulls equal; type compares as an enum
                    // value.
                    if (this.data != compareObj.data)
                        return (false);
                    else if (this.type != compareObj.type)
                        return (false);
                    else
                        return (true);
                }
        }

        /// <summary>
        /// The hash function.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Only the base hash is used, so data and type never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("data", this.data);
            // The type is written by name, not number, so GetNameFromType and GetTypeFromName must
            // map each value to the same name in both directions.
            xmlWriter.WriteElementString("type", InfoType.GetNameFromType(this.type));
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string.</param>
        public override void DeserializeProperties(string sXML)
        {
            this.data = this.GetElement(sXML, "data");
            // Element names must match those written in SerializeProperties.
            this.type = InfoType.GetTypeFromName(this.GetElement(sXML, "type"));
        }
    }
}
