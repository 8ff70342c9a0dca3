/*
 * Reports that a conference is established and carries only its id. Equality is the base
 * comparison plus the id, and the id is the single element written and read.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class ConferenceEstablishedEvent : public BaseMessage 
    /// </summary>

    public class ConferenceEstablishedEvent : BaseMessage
    {
        public Int32 conferenceId;
        /// <summary>
        /// Both operands are cast to object before the null tests so this operator is not
        /// reentered; two nulls count as equal.
        /// </summary>
        public static bool operator ==(ConferenceEstablishedEvent lhs, ConferenceEstablishedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(ConferenceEstablishedEvent lhs, ConferenceEstablishedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as ConferenceEstablishedEvent) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ConferenceEstablishedEvent rhs = (ConferenceEstablishedEvent)obj;
            // Events that differ only in conferenceId, such as 3 and 4, are unequal even when the
            // base comparison passes.
            if (conferenceId != rhs.conferenceId)
                return false;

            return true;
        }

        /// <summary>
        /// Returns the base hash; the id is not included.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Serialize the current object to XML
        /// </summary>
        /// <param name="xmlWriter"></param>

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            // The id is taken from the conferenceId element with GetElementAsInt.
            conferenceId = GetElementAsInt(sXML, "conferenceId");
        }
    }
}
