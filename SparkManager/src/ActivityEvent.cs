using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Client activity event, server may want to check if the client is alive or not.
    /// </summary>
    public class ActivityEvent : BaseMessage
    {
        /// <summary>
        /// The source id.
        /// </summary>
        public int sourceId;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(ActivityEvent lhs, ActivityEvent rhs)
        {

            // Casting to object keeps the null tests off this operator; both null compare equal,
            // exactly one null does not.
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
        public static bool operator !=(ActivityEvent lhs, ActivityEvent rhs)
        {
            // Inequality is the negation of ==, so they never disagree.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Method to determine equality.
        /// </summary>
        /// <param name="obj">The object to compare with this object.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public override bool Equals(object obj)
        {
            // True only when obj is null or not an ActivityEvent, because the cast then gives
            // null.
            if ((obj as ActivityEvent) == (ActivityEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    ActivityEvent compareObj = (ActivityEvent)obj;
                    // sourceId is the only field of this class, so it is the only value compared
                    // beyond the base.
                    if (this.sourceId != compareObj.sourceId)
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
            // Only the base hash is used, so sourceId never changes it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("sourceId", Convert.ToString(this.sourceId));
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            // Must use the same element name as SerializeProperties writes.
            this.sourceId = this.GetElementAsInt(sXML, "sourceId");
        }
    }
}
