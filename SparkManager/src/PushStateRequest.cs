using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Push state (admin) request message.
    /// </summary>
    public class PushStateRequest : BaseRequest
    {
        /// <summary>
        /// The type of message.
        /// </summary>
        public PushMessage.TYPE PushMessageType;

        /// <summary>
        /// The message priority.
        /// </summary>
        public PushPriorityType.TYPE PushPriority;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(PushStateRequest lhs, PushStateRequest rhs)
        {

            // Casting to object keeps the null checks off this operator; two nulls are equal, one
            // null is not.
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
        public static bool operator !=(PushStateRequest lhs, PushStateRequest rhs)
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
            // The overloaded == is true only when the cast yields null, so null or another type is
            // unequal.
            if ((obj as PushStateRequest) == (PushStateRequest)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    PushStateRequest compareObj = (PushStateRequest)obj;
                    // Both enum fields must match; a message type difference returns false before
                    // the priority is checked.
                    if (this.PushMessageType != compareObj.PushMessageType)
                        return (false);
                    else if (this.PushPriority != compareObj.PushPriority)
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
            // Only the base hash is used, so neither enum field affects it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Both enums are written by name; each GetNameFromType must be the inverse of the
            // matching GetTypeFromName for a value to read back as itself.
            xmlWriter.WriteElementString("PushMessageType", PushMessage.GetNameFromType(this.PushMessageType));
            xmlWriter.WriteElementString("PushPriority", PushPriorityType.GetNameFromType(this.PushPriority));
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Element names must match those written in SerializeProperties.
            this.PushMessageType = PushMessage.GetTypeFromName(this.GetElement(sXML, "PushMessageType"));
            this.PushPriority = PushPriorityType.GetTypeFromName(this.GetElement(sXML, "PushPriority"));
        }
    }
}
