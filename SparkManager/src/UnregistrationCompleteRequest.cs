using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// The request to indicate that unregistration is complete.
    /// </summary>
    public class UnregistrationCompleteRequest : BaseRequest
    {
        /// <summary>
        /// The return code associated with the request.
        /// </summary>
        public int returnCode;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(UnregistrationCompleteRequest lhs, UnregistrationCompleteRequest rhs)
        {

            // Casting to object keeps the null checks off this operator; both null is equal,
            // exactly one null is not, otherwise Equals decides.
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
        public static bool operator !=(UnregistrationCompleteRequest lhs, UnregistrationCompleteRequest rhs)
        {
            // Negating == keeps the two operators from disagreeing.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // True only when obj is null or not this type, because the cast then yields null.
            if ((obj as UnregistrationCompleteRequest) == (UnregistrationCompleteRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    UnregistrationCompleteRequest compareObj = (UnregistrationCompleteRequest)obj;
                    // returnCode is the only field declared here, so it is the only value compared
                    // beyond the base.
                    if (this.returnCode != compareObj.returnCode)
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
            // Only the base hash is used, so returnCode never changes it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Written as decimal text, for example 200 as "200", and read back under the same
            // element name.
            xmlWriter.WriteElementString("returnCode", Convert.ToString(this.returnCode));
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            this.returnCode = this.GetElementAsInt(sXML, "returnCode");
        }
    }
}
