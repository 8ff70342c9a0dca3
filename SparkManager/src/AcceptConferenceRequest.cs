/*
 * Carries a request to accept a conference: a conference id, a media type and an optional list of
 * video information records. Operator == settles the null cases by reference and otherwise calls
 * Equals, which checks the base part first and then each field in turn. SerializeProperties writes
 * the fields as child elements, with one videoInformation element per record, and
 * DeserializeProperties reads them back from an XML string through the GetElement helpers.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class AcceptConferenceRequest : public BaseRequest 
    /// </summary>

    public class AcceptConferenceRequest : BaseRequest
    {
        public Int32 conferenceId;
        public MediaType.TYPE mediaType;
        public VideoInformation[] videoInformation;
        /// <summary>
        /// Casting both operands to object makes the null checks compare references, so this
        /// operator does not call itself; two nulls are equal and one null is unequal.
        /// </summary>
        public static bool operator ==(AcceptConferenceRequest lhs, AcceptConferenceRequest rhs)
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

        public static bool operator !=(AcceptConferenceRequest lhs, AcceptConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as AcceptConferenceRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            AcceptConferenceRequest rhs = (AcceptConferenceRequest)obj;
            if (conferenceId != rhs.conferenceId)
                return false;

            if (mediaType != rhs.mediaType)
                return false;

            // A null array and a present one are unequal even when the present one is empty, so a
            // null array and a zero-length array never compare equal.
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
                    // Entries are compared in position order with VideoInformation's != operator,
                    // so the same records in a different order make the requests unequal.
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
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            if (videoInformation != null)
            {
                foreach (VideoInformation o_videoInformation in videoInformation)
                {
                    // Null entries are skipped, so an array {a, null, b} writes two
                    // videoInformation elements and reads back as a two-element array that no
                    // longer equals the original.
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
            Int32 iPos = 0;
            String sElement = "";
            System.Collections.ArrayList sElementList = new System.Collections.ArrayList();
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            iPos = 0;
            sElementList.Clear();
            // iPos starts at 0 and is passed by reference; the loop relies on each call returning
            // the next videoInformation element's content and an empty string once none remain.
            sElement = GetElement(sXML, "videoInformation", ref iPos);
            while (sElement != "")
            {
                VideoInformation element = new VideoInformation();
                element.DeserializeProperties(sElement);
                sElementList.Add(element);
                sElement = GetElement(sXML, "videoInformation", ref iPos);
            }
            // With no videoInformation elements the field is not assigned, so it keeps its earlier
            // value, which is null on a new object.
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
