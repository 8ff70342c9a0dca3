using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// The request to indicate that logoff is completed.
    /// </summary>
    public class LogoffCompleteRequest : BaseRequest
    {
        /// <summary>
        /// The user id associated with the logoff.
        /// </summary>
        public string userId;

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
        public static bool operator ==(LogoffCompleteRequest lhs, LogoffCompleteRequest rhs)
        {

            // Reference tests through object keep this operator from calling itself; two nulls are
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
        public static bool operator !=(LogoffCompleteRequest lhs, LogoffCompleteRequest rhs)
        {
            // Defined as the negation of == so the two always agree.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // The overloaded == is true only when the cast yields null, so null or another type is
            // unequal.
            if ((obj as LogoffCompleteRequest) == (LogoffCompleteRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    LogoffCompleteRequest compareObj = (LogoffCompleteRequest)obj;
                    // userId compares by string value with two nulls equal, then returnCode must
                    // match.
                    if (this.userId != compareObj.userId)
                        return (false);
                    else if (this.returnCode != compareObj.returnCode)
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
            // Only the base hash is used, so userId and returnCode never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("userId", this.userId);
            // returnCode is written as decimal text and read back with GetElementAsInt.
            xmlWriter.WriteElementString("returnCode", Convert.ToString(this.returnCode));
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Element names must match those written in SerializeProperties.
            this.userId = this.GetElement(sXML, "userId");
            this.returnCode = this.GetElementAsInt(sXML, "returnCode");
        }
    }
}
