using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Signaling service status event.
    /// </summary>
    public class SignalingServiceStatusEvent : BaseMessage
    {
        /// <summary>
        /// Whether this is the primary signaling service or not.
        /// </summary>
        public Boolean primary = true;

        /// <summary>
        /// The signaling sevice status.
        /// </summary>
        public ServiceAvailabilityStatus.TYPE status;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(SignalingServiceStatusEvent lhs, SignalingServiceStatusEvent rhs)
        {

            // Reference checks through object prevent recursion; both null is equal, exactly one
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
        public static bool operator !=(SignalingServiceStatusEvent lhs, SignalingServiceStatusEvent rhs)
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
            if ((obj as SignalingServiceStatusEvent) == (SignalingServiceStatusEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    SignalingServiceStatusEvent compareObj = (SignalingServiceStatusEvent)obj;
                    // status and primary must both match; status is checked first.
                    if (this.status != compareObj.status)
                        return (false);
                    else if (this.primary != compareObj.primary)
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
            // Only the base hash is used, so status and primary never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // status is written by name, so ServiceAvailabilityStatus.GetNameFromType and
            // GetTypeFromName must stay exact inverses.
            xmlWriter.WriteElementString("status", ServiceAvailabilityStatus.GetNameFromType(this.status));
            this.WriteBoolElement(xmlWriter, "primary", this.primary);
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            this.status = ServiceAvailabilityStatus.GetTypeFromName(this.GetElement(sXML, "status"));
            // The value read replaces the true default unconditionally; the default is not
            // reapplied when primary is absent.
            this.primary = this.GetElementAsBool(sXML, "primary");
        }
    }
}
