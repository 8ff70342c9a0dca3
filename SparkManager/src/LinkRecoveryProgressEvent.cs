using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Message that indicates the status of the link recovery process
    /// </summary>
    public class LinkRecoveryProgressEvent : BaseMessage
    {
        /// <summary>
        /// The status code corresponding to the stage in the recovery process.
        /// </summary>
        public int statusCode;

        /// <summary>
        /// The address of the server.
        /// </summary>
        public string serverAddr;

        /// <summary>
        /// Whether or not a visual alert should be presented to the user.
        /// </summary>
        public bool visualAlert;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(LinkRecoveryProgressEvent lhs, LinkRecoveryProgressEvent rhs)
        {

            // Casting to object keeps the null tests off this overloaded operator; both null is
            // equal, one null is not, otherwise Equals decides.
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
        public static bool operator !=(LinkRecoveryProgressEvent lhs, LinkRecoveryProgressEvent rhs)
        {
            // Inequality is defined as not-equal so the two cannot diverge.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // True only when obj is null or not a LinkRecoveryProgressEvent, since the cast then
            // yields null.
            if ((obj as LinkRecoveryProgressEvent) == (LinkRecoveryProgressEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    LinkRecoveryProgressEvent compareObj = (LinkRecoveryProgressEvent)obj;
                    // statusCode, serverAddr and visualAlert must all match; serverAddr compares
                    // by string value and two nulls count as equal.
                    if (this.statusCode != compareObj.statusCode)
                        return (false);
                    else if (this.serverAddr != compareObj.serverAddr)
                        return (false);
                    else if (this.visualAlert != compareObj.visualAlert)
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
            // The base hash alone is returned, so none of these three fields affects it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
            xmlWriter.WriteElementString("serverAddr", this.serverAddr);
            // The boolean goes through WriteBoolElement and is read back with GetElementAsBool, so
            // the two helpers must agree on its text form.
            WriteBoolElement(xmlWriter, "visualAlert", this.visualAlert);
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Element names must match those written in SerializeProperties for each field to be
            // found.
            this.statusCode = this.GetElementAsInt(sXML, "statusCode");
            this.serverAddr = this.GetElement(sXML, "serverAddr");
            this.visualAlert = this.GetElementAsBool(sXML, "visualAlert");
        }
    }
}
