/*
 * Returns the result of creating a conference: an id and a connection id, each paired with a flag
 * saying whether it is present, an optional URI, the conference type and an optional list of video
 * information records. The Specified flags decide whether the ids are written, and on reading they
 * are set from the result of reading each element. Equality compares the base part and then every
 * field, flags included, and ends with the video array element by element.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class CreateConferenceResponse : public BaseResponse 
    /// </summary>

    public class CreateConferenceResponse : BaseResponse
    {
        public Int32 conferenceId;
        /// <summary>
        /// When false, conferenceId is left out of the XML; DeserializeProperties sets this flag
        /// from its read of the conferenceId element.
        /// </summary>
        public Boolean conferenceIdSpecified;
        public Int32 connectionId;
        public Boolean connectionIdSpecified;
        public String conferenceURI;
        public ConferenceType.TYPE conferenceType;
        public VideoInformation[] videoInformation;
        /// <summary>
        /// Null operands are tested as object references so the operator does not recurse;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(CreateConferenceResponse lhs, CreateConferenceResponse rhs)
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

        public static bool operator !=(CreateConferenceResponse lhs, CreateConferenceResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as CreateConferenceResponse) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            CreateConferenceResponse rhs = (CreateConferenceResponse)obj;
            if (conferenceId != rhs.conferenceId)
                return false;

            // The flags take part in equality, so two responses with the same conferenceId but
            // different conferenceIdSpecified values are unequal.
            if (conferenceIdSpecified != rhs.conferenceIdSpecified)
                return false;

            if (connectionId != rhs.connectionId)
                return false;

            if (connectionIdSpecified != rhs.connectionIdSpecified)
                return false;

            if (conferenceURI != rhs.conferenceURI)
                return false;

            if (conferenceType != rhs.conferenceType)
                return false;

            // A null array is unequal to any present one, even an empty one.
            if ((videoInformation == null && rhs.videoInformation != null) || (videoInformation != null && rhs.videoInformation == null))
            {
                return false;
            }
            if ((videoInformation != null) && (rhs.videoInformation != null))
            {
                if (videoInformation.Length != rhs.videoInformation.Length)
                    return false;

                for (int i = 0; i < videoInformation.Length; i++)
                {
                    if (videoInformation[i] != rhs.videoInformation[i])
                        return false;
                }
            }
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
            // With the flag false the id is not written at all, whatever its value; the connection
            // id follows the same rule.
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            }
            if (connectionIdSpecified)
            {
                xmlWriter.WriteElementString("connectionId", System.Convert.ToString(connectionId));
            }
            // A null URI is omitted rather than written as an element.
            if (conferenceURI != null)
            {
                xmlWriter.WriteElementString("conferenceURI", conferenceURI);
            }
            // The conference type has no presence flag and is always written, using the name that
            // GetNameFromType gives.
            xmlWriter.WriteElementString("conferenceType", ConferenceType.GetNameFromType(conferenceType));
            if (videoInformation != null)
            {
                foreach (VideoInformation o_videoInformation in videoInformation)
                {
                    // Null entries are skipped, so they do not survive a write and a read.
                    if (o_videoInformation == null) continue;
                    xmlWriter.WriteStartElement(null, "videoInformation", null);
                    o_videoInformation.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Deserialize an XML to the current object
        /// </summary>
        /// <param name="sXML"></param>

        public override void DeserializeProperties(String sXML)
        {
            Boolean bTemp = false;
            Int32 iPos = 0;
            String sElement = "";
            System.Collections.ArrayList sElementList = new System.Collections.ArrayList();
            // bTemp receives the presence result of each call and is copied to its flag at once,
            // before the next call reuses the same variable.
            conferenceId = GetElementAsInt(sXML, "conferenceId", ref bTemp);
            conferenceIdSpecified = bTemp;
            connectionId = GetElementAsInt(sXML, "connectionId", ref bTemp);
            connectionIdSpecified = bTemp;
            conferenceURI = GetElement(sXML, "conferenceURI");
            conferenceType = ConferenceType.GetTypeFromName(GetElement(sXML, "conferenceType"));
            iPos = 0;
            sElementList.Clear();
            // iPos starts at 0 and is passed by reference, and the loop ends when GetElement
            // returns an empty string for videoInformation.
            sElement = GetElement(sXML, "videoInformation", ref iPos);
            while (sElement != "")
            {
                VideoInformation element = new VideoInformation();
                element.DeserializeProperties(sElement);
                sElementList.Add(element);
                sElement = GetElement(sXML, "videoInformation", ref iPos);
            }
            // If no element is found the array is not assigned and keeps its previous value, which
            // is null on a new object.
            if (sElementList.Count > 0)
            {
                videoInformation = new VideoInformation[sElementList.Count];
                for (Int32 i = 0; i < sElementList.Count; ++i)
                {
                    videoInformation[i] = (VideoInformation)sElementList[i];
                }
            }
        }
    }
}
