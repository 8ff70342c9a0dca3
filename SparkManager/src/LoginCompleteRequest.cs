using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// The login request to indicate login complete.
    /// </summary>
    public class LoginCompleteRequest : BaseRequest
    {
        /// <summary>
        /// The user id associated with the login.
        /// </summary>
        public string userId;

        /// <summary>
        /// The return code -- Specific, Successful, etc.
        /// </summary>
        public int returnCode;

        /// <summary>
        /// Whether or not a fatal error occurred.
        /// </summary>
        public Boolean fatalError;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(LoginCompleteRequest lhs, LoginCompleteRequest rhs)
        {

            // Casting to object keeps the null tests off this operator; two nulls are equal, one
            // null is not, and only two objects reach Equals.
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
        public static bool operator !=(LoginCompleteRequest lhs, LoginCompleteRequest rhs)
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
            if ((obj as LoginCompleteRequest) == (LoginCompleteRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    LoginCompleteRequest compareObj = (LoginCompleteRequest)obj;
                    // userId, returnCode and fatalError must all match; userId compares by string
                    // value, case-sensitively, with two nulls equal.
                    if (this.userId != compareObj.userId)
                        return (false);
                    else if (this.returnCode != compareObj.returnCode)
                        return (false);
                    else if (this.fatalError != compareObj.fatalError)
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
            // Only the base hash is used, so none of the three fields changes it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("userId", this.userId);
            // returnCode is written as decimal text and read back with GetElementAsInt under the
            // same name.
            xmlWriter.WriteElementString("returnCode", Convert.ToString(this.returnCode));
            this.WriteBoolElement(xmlWriter, "fatalError", this.fatalError);
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Element names must match those written in SerializeProperties; a rename on one side
            // only breaks the pairing.
            this.userId = this.GetElement(sXML, "userId");
            this.returnCode = this.GetElementAsInt(sXML, "returnCode");
            this.fatalError = this.GetElementAsBool(sXML, "fatalError");
        }
    }
}
