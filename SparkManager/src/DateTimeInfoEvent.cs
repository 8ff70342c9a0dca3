using System;
using System.Linq;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Date/time information event/message
    /// </summary>
    public class DateTimeInfoEvent : BaseMessage
    {
        /// <summary>
        /// No. of milliseconds elapsed since Jan 1, 1970
        /// </summary>
        public ulong dateTime;

        /// <summary>
        /// Whether or not the date/time is relative to Greenwich Meridian Time
        /// </summary>
        public Boolean isGMT;

        /// <summary>
        /// Where the source of the date/time info is from; whether it is from XMPP/XSP or SIP signaling
        /// </summary>
        public string sourceInfo;

        /// <summary>
        /// Equals operator.
        /// </summary>
        /// <param name="lhs">The object on the left-hand side of the operator.</param>
        /// <param name="rhs">The object on the right-hand side of the operator.</param>
        /// <returns>True if the objects are equal. False otherwise.</returns>
        public static bool operator ==(DateTimeInfoEvent lhs, DateTimeInfoEvent rhs)
        {

            // Casting to object keeps these null tests from re-entering this operator; two nulls
            // are equal, a single null is not.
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
        public static bool operator !=(DateTimeInfoEvent lhs, DateTimeInfoEvent rhs)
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
            if ((obj as DateTimeInfoEvent) == (DateTimeInfoEvent)null)
                return (false);
            else
                if (!(base.Equals(obj)))
                    return (false);
                else
                {
                    DateTimeInfoEvent compareObj = (DateTimeInfoEvent)obj;
                    // All three fields must match; sourceInfo is compared by string value, with
                    // two nulls counting as equal.
                    if (this.dateTime != compareObj.dateTime)
                        return (false);
                    else if (this.isGMT != compareObj.isGMT)
                        return (false);
                    else if (this.sourceInfo != compareObj.sourceInfo)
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
            // Only the base hash is used, so dateTime, isGMT and sourceInfo never change it.
            return base.GetHashCode();
        }

        /// <summary>
        /// Serializes the properties.
        /// </summary>
        /// <param name="xmlWriter">The XML writer.</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Written as decimal text of the millisecond count; for example 86400000 is one day
            // after the epoch.
            xmlWriter.WriteElementString("dateTime", Convert.ToString(this.dateTime));
            this.WriteBoolElement(xmlWriter, "isGMT", this.isGMT);
            xmlWriter.WriteElementString("sourceInfo", this.sourceInfo);
        }

        /// <summary>
        /// Deserializes the properties.
        /// </summary>
        /// <param name="sXML">The serialized XML string.</param>
        public override void DeserializeProperties(string sXML)
        {
            // Read back as an unsigned long, matching the ulong field; element names must match
            // those written above.
            this.dateTime = this.GetElementAsULong(sXML, "dateTime");
            this.isGMT = this.GetElementAsBool(sXML, "isGMT");
            this.sourceInfo = this.GetElement(sXML, "sourceInfo");
        }
    }
}
