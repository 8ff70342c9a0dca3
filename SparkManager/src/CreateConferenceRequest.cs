/*
 * Asks for a conference to be created, giving a line appearance, bridge name, phone number,
 * conference code, moderator flag, media type and an optional list of video information records.
 * Equality runs from the base part through each scalar field in declaration order and ends with an
 * element-by-element comparison of the video array. SerializeProperties writes every scalar field
 * as a child element and then one videoInformation element per non-null entry.
 * DeserializeProperties reads the scalars by name and collects the repeated videoInformation
 * elements into a new array.
 */
using System;
using System.Xml;
namespace SparkManager
{
    /// <summary>
    /// This class maps to:
    /// class CreateConferenceRequest : public BaseRequest 
    /// </summary>

    public class CreateConferenceRequest : BaseRequest
    {
        /// <summary>
        /// These initial values last only until DeserializeProperties runs, which replaces each of
        /// these fields with what it reads from the XML.
        /// </summary>
        public Int32 lineAppearanceId = 0;
        public String bridgeName = "0";
        public String phoneNumber = "0";
        public String conferenceCode = "0";
        public Boolean isModerator = false;
        public MediaType.TYPE mediaType;
        public VideoInformation[] videoInformation;
        /// <summary>
        /// Object casts keep the null checks from calling this operator again; when both sides are
        /// non-null the answer comes from Equals.
        /// </summary>
        public static bool operator ==(CreateConferenceRequest lhs, CreateConferenceRequest rhs)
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

        public static bool operator !=(CreateConferenceRequest lhs, CreateConferenceRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as CreateConferenceRequest) == null)
                return false;

            if (!base.Equals(obj))
                return false;

            CreateConferenceRequest rhs = (CreateConferenceRequest)obj;
            if (lineAppearanceId != rhs.lineAppearanceId)
                return false;

            // String fields use string's != operator, which compares contents, so "0" and a
            // separately built "0" are equal.
            if (bridgeName != rhs.bridgeName)
                return false;

            if (phoneNumber != rhs.phoneNumber)
                return false;

            if (conferenceCode != rhs.conferenceCode)
                return false;

            if (isModerator != rhs.isModerator)
                return false;

            if (mediaType != rhs.mediaType)
                return false;

            // A null array differs from any present array, including an empty one.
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
                    // Entries are compared in position order with VideoInformation's != operator.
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
            xmlWriter.WriteElementString("lineAppearanceId", System.Convert.ToString(lineAppearanceId));
            xmlWriter.WriteElementString("bridgeName", bridgeName);
            xmlWriter.WriteElementString("phoneNumber", phoneNumber);
            xmlWriter.WriteElementString("conferenceCode", conferenceCode);
            WriteBoolElement(xmlWriter, "isModerator", isModerator);
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            if (videoInformation != null)
            {
                foreach (VideoInformation o_videoInformation in videoInformation)
                {
                    // Null entries are skipped, so a three-entry array with one null writes two
                    // elements and reads back as a two-element array.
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
            lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");
            bridgeName = GetElement(sXML, "bridgeName");
            phoneNumber = GetElement(sXML, "phoneNumber");
            conferenceCode = GetElement(sXML, "conferenceCode");
            isModerator = GetElementAsBool(sXML, "isModerator");
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            iPos = 0;
            sElementList.Clear();
            // iPos begins at 0 and goes by reference into each call; the loop depends on
            // GetElement returning the next videoInformation content each time and an empty string
            // when there are no more.
            sElement = GetElement(sXML, "videoInformation", ref iPos);
            while (sElement != "")
            {
                VideoInformation element = new VideoInformation();
                element.DeserializeProperties(sElement);
                sElementList.Add(element);
                sElement = GetElement(sXML, "videoInformation", ref iPos);
            }
            // When no videoInformation element is found the field is not touched, so a zero-length
            // array written out reads back as null on a new object.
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
