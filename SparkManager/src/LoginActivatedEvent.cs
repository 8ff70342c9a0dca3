using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// The event to record that the login has been activated.
    /// </summary>
    public class LoginActivatedEvent : BaseMessage
    {
        /// <summary>
        /// The client id that will be used for registration.
        /// </summary>
        public int clientId;

        /// <summary>
        /// The request id associated with the ActivateLoginRequest message.
        /// </summary>
        public int requestId;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(LoginActivatedEvent lhs, LoginActivatedEvent rhs)
        {

            // Reference checks through object avoid recursion; both null is equal, a single null
            // is not, otherwise Equals decides.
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
        public static bool operator !=(LoginActivatedEvent lhs, LoginActivatedEvent rhs)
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
            // The overloaded == is true only when the cast yields null, so null or another type
            // gives false.
            if ((obj as LoginActivatedEvent) == (LoginActivatedEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    LoginActivatedEvent compareObj = (LoginActivatedEvent)obj;
                    // Both ids must match; clientId is checked first and a difference there ends
                    // the comparison.
                    if (this.clientId != compareObj.clientId)
                        return (false);
                    else if (this.requestId != compareObj.requestId)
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
            // Only the base hash is used, so neither id affects it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Both ids are written as decimal text, for example 42 as "42", and read back with
            // GetElementAsInt under the same names.
            xmlWriter.WriteElementString("clientId", Convert.ToString(this.clientId));
            xmlWriter.WriteElementString("requestId", Convert.ToString(this.requestId));
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Element names must match those written in SerializeProperties.
            this.clientId = this.GetElementAsInt(sXML, "clientId");
            this.requestId = this.GetElementAsInt(sXML, "requestId");
        }
    }
}
