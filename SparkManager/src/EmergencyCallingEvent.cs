using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Emergency Calling event.
    /// </summary>
    public class EmergencyCallingEvent : BaseMessage
    {
        /// <summary>
        /// Callers phone number or extension.
        /// </summary>
        public string requestor;

        /// <summary>
        /// Name of the audio device to use. Default is speaker.
        /// </summary>
        public string audioDevice = "speaker";

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(EmergencyCallingEvent lhs, EmergencyCallingEvent rhs)
        {

            // Reference tests via object prevent recursion into this operator; both null is equal,
            // one null is not.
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
        public static bool operator !=(EmergencyCallingEvent lhs, EmergencyCallingEvent rhs)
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
            if ((obj as EmergencyCallingEvent) == (EmergencyCallingEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    EmergencyCallingEvent compareObj = (EmergencyCallingEvent)obj;
                    // requestor and audioDevice compare by string value, case-sensitively; two
                    // nulls count as equal.
                    if (this.requestor != compareObj.requestor)
                        return (false);
                    else if (this.audioDevice != compareObj.audioDevice)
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
            // Only the base hash is used, so requestor and audioDevice never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize the properties.
        /// </summary>
        /// <param name="xmlWriter">The xml writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Element names here must match those read in DeserializeProperties.
            xmlWriter.WriteElementString("requestor", this.requestor);
            xmlWriter.WriteElementString("audioDevice", this.audioDevice);
        }

        /// <summary>
        /// Deserialize the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string</param>
        public override void DeserializeProperties(string sXML)
        {
            this.requestor = this.GetElement(sXML, "requestor");
            // The value read replaces the "speaker" default unconditionally; the default is not
            // reapplied when the element is absent or empty.
            this.audioDevice = this.GetElement(sXML, "audioDevice");
        }
    }
}
