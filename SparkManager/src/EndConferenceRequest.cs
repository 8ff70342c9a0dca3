/*
 * Asks for a conference to be ended, naming its id and whether every participant should be
 * dropped. Equality compares the base part, then the id and the flag; both fields are always
 * written as elements and read back by name.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class EndConferenceRequest : public BaseRequest 
    /// </summary>

    public class EndConferenceRequest : BaseRequest
    {
        public Int32 conferenceId;
        /// <summary>
        /// False unless set; reading replaces it with the result of GetElementAsBool for
        /// dropAllParticipants.
        /// </summary>
        public Boolean dropAllParticipants = false;
        /// <summary>
        /// Null operands are compared by reference through object casts, so this operator does not
        /// call itself.
        /// </summary>
        public static bool operator ==(EndConferenceRequest lhs, EndConferenceRequest rhs)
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

        public static bool operator !=(EndConferenceRequest lhs, EndConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as EndConferenceRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            EndConferenceRequest rhs = (EndConferenceRequest)obj;
            if (conferenceId != rhs.conferenceId)
                return false;

            // Requests for the same conference with different dropAllParticipants values are
            // unequal, for example id 8 with true against id 8 with false.
            if (dropAllParticipants != rhs.dropAllParticipants)
                return false;

            return true;
        }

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
            // The flag goes through WriteBoolElement rather than Convert.ToString.
            WriteBoolElement(xmlWriter, "dropAllParticipants", dropAllParticipants);
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            dropAllParticipants = GetElementAsBool(sXML, "dropAllParticipants");
        }
    }
}
