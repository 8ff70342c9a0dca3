/*
 * Defines the message classes of a conference bridge: requests, responses and events that carry
 * conference ids, participant ids, participant lists, conference types and dial-in settings, and
 * turn them into XML and back. Each class extends BaseRequest, BaseResponse or BaseMessage.
 * SerializeProperties writes its fields as child elements into a writer already inside the class
 * element, and DeserializeProperties reads them back from inner XML text with the inherited
 * GetElement helpers. Repeated values become one element per item and are read back by calling
 * GetElement with a running offset. Every class defines ==, != and Equals, which defer to the base
 * class first and then compare its own fields.
 */
using System;
using System.Collections;

namespace SparkManager
{
    /// <summary>
    /// Response that names one participant and one conference. Equality and the XML both cover
    /// exactly these two fields on top of whatever the base class holds.
    /// </summary>
    public class HoldParticipantResponse : BaseResponse
    {
        public string participantId;
        public int conferenceId;

        /// <summary>
        /// The operands are cast to object so the null tests compare references and do not call
        /// this operator again. Two nulls are equal, exactly one null is unequal, and two non-null
        /// values are decided by Equals.
        /// </summary>
        public static bool operator ==(HoldParticipantResponse lhs, HoldParticipantResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Defined as the negation of == so the two operators cannot disagree, including in the
        /// null cases.
        /// </summary>
        public static bool operator !=(HoldParticipantResponse lhs, HoldParticipantResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The as-cast test sends a null or a value of another type through the overloaded ==,
        /// which sees a null left side and answers without calling Equals, so this returns false.
        /// base.Equals runs before the own fields so that base-class state also counts. The first
        /// field that differs returns false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as HoldParticipantResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            HoldParticipantResponse ot = (HoldParticipantResponse)obj;
            // String != compares by value and is case-sensitive, so "P1" and "p1" are different
            // participants here.
            if (participantId != ot.participantId) return false;
            if (conferenceId != ot.conferenceId) return false;

            return true;
        }

        /// <summary>
        /// None of this class's fields feed the hash. The result is whatever the base class
        /// computes.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
           // Elements are written in the order of these calls, first participantId and then
           // conferenceId.
           xmlWriter.WriteElementString("participantId", participantId);  

            // The int is written as decimal text, so 42 becomes <conferenceId>42</conferenceId>,
            // which GetElementAsInt turns back into 42.
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // The element names read here must match the names written in SerializeProperties for
            // a round trip to restore the same values.
            participantId = GetElement(sXML, "participantId");
            conferenceId = GetElementAsInt(sXML, "conferenceId");
        }
    }

    /// <summary>
    /// Request to move several participants from one conference to another. The ids travel as a
    /// repeated participantIds element, one element per id.
    /// </summary>
    public class MoveParticipantRequest : BaseRequest
    {
        public int originConferenceId;
        public int targetConferenceId;
        public string[] participantIds;

        /// <summary>
        /// Reference checks through object avoid recursion into this operator. Equals runs only
        /// when both sides are non-null.
        /// </summary>
        public static bool operator ==(MoveParticipantRequest lhs, MoveParticipantRequest rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Negation of ==, so null handling is shared with it.
        /// </summary>
        public static bool operator !=(MoveParticipantRequest lhs, MoveParticipantRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Besides both conference ids, the id arrays must be both null or both non-null, the same
        /// length, and equal at every position.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as MoveParticipantRequest) == null) return false;
            if (!base.Equals(obj)) return false;
            MoveParticipantRequest ot = (MoveParticipantRequest)obj;
            if (originConferenceId != ot.originConferenceId) return false;
            if (targetConferenceId != ot.targetConferenceId) return false;
            // A null array never equals a non-null one, even an empty one. So null and new
            // string[0] compare unequal here.
            if ((participantIds == null && ot.participantIds != null) || (participantIds != null && ot.participantIds == null))
            {
                return false;
            }
            if (participantIds != null && ot.participantIds != null)
            {
                // Order matters. {"a","b"} against {"b","a"} passes the length check (2 = 2) but
                // fails at x = 0 because "a" differs from "b".
                if (participantIds.Length != ot.participantIds.Length) return false;
                for (int x = 0; x < participantIds.Length; x++)
                {
                    if (participantIds[x] != ot.participantIds[x]) return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Both conference ids are always written, including when they are zero.
            xmlWriter.WriteElementString("originConferenceId", Convert.ToString(originConferenceId));
            xmlWriter.WriteElementString("targetConferenceId", Convert.ToString(targetConferenceId));
            // A null array writes no participantIds element, and an empty array writes none
            // either. Both therefore look the same once serialized.
            if (participantIds != null)
            {
                foreach (String si in participantIds)
                {
                    // Each id becomes a sibling element with the same name, in array order. Ids
                    // {"a","b"} produce
                    // <participantIds>a</participantIds><participantIds>b</participantIds>.
                    xmlWriter.WriteElementString ("participantIds", si);
                }
            }
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            String sLabel = "";
            int offset;

            // The ids are gathered in an ArrayList first because their number is only known once
            // the scan is done.
            ArrayList c = new ArrayList();

            originConferenceId = GetElementAsInt(sXML, "originConferenceId");
            targetConferenceId = GetElementAsInt(sXML, "targetConferenceId");
            // The offset starts at 0 so the scan begins at the start of sXML. GetElement takes it
            // by ref, and the loop depends on each call moving it past the match it returned, so
            // that successive calls yield successive participantIds elements.
            offset = 0;
            c.Clear();
            sLabel = GetElement(sXML, "participantIds", ref offset);
            // Collection stops at the first empty string GetElement returns.
            while (sLabel != "")
            {
                string tempLabel = (string)sLabel;
                c.Add (tempLabel);
                sLabel = GetElement(sXML, "participantIds", ref offset);
            }
            // With no ids found, participantIds is not assigned. It stays null on a new object,
            // and a reused object keeps its earlier array.
            if (c.Count > 0)
            {
                // Values are copied in the order found, so XML with a then b gives
                // participantIds[0] = "a" and participantIds[1] = "b". This is the order Equals
                // compares.
                participantIds = new string[c.Count];
                for (int i = 0; i < c.Count; i++)
                {
                    participantIds[i] = (String)c[i];
                }
            }
        }
    }

    /// <summary>
    /// Response with the same three fields, element names and equality rules as
    /// MoveParticipantRequest.
    /// </summary>
    public class MoveParticipantResponse : BaseResponse
    {
        public int originConferenceId;
        public int targetConferenceId;
        public string[] participantIds;

        /// <summary>
        /// Null handling matches the other operators: reference tests through object, then Equals.
        /// </summary>
        public static bool operator ==(MoveParticipantResponse lhs, MoveParticipantResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MoveParticipantResponse lhs, MoveParticipantResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Equal only when both conference ids match and the id arrays match in null-ness, length
        /// and order.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as MoveParticipantResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            MoveParticipantResponse ot = (MoveParticipantResponse)obj;
            if (originConferenceId != ot.originConferenceId) return false;
            if (targetConferenceId != ot.targetConferenceId) return false;
            // One null array against one non-null array is unequal, whatever the non-null array
            // holds.
            if ((participantIds == null && ot.participantIds != null) || (participantIds != null && ot.participantIds == null))
            {
                return false;
            }
            if (participantIds != null && ot.participantIds != null)
            {
                // Lengths are checked before the loop so that indexing ot.participantIds[x] cannot
                // run past its end.
                if (participantIds.Length != ot.participantIds.Length) return false;
                for (int x = 0; x < participantIds.Length; x++)
                {
                    if (participantIds[x] != ot.participantIds[x]) return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Both ids are written unconditionally as decimal text, e.g. 7 becomes
            // <originConferenceId>7</originConferenceId>.
            xmlWriter.WriteElementString("originConferenceId", Convert.ToString(originConferenceId));
            xmlWriter.WriteElementString("targetConferenceId", Convert.ToString(targetConferenceId));
            // Nothing is written for a null array, and the loop writes nothing for an empty one.
            if (participantIds != null)
            {
                foreach (String si in participantIds)
                {
                    xmlWriter.WriteElementString ("participantIds", si);
                }
            }
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            String sLabel = "";
            int offset;

            ArrayList c = new ArrayList();

            // The two conference ids are read by name with GetElementAsInt, apart from the
            // repeated-element scan below.
            originConferenceId = GetElementAsInt(sXML, "originConferenceId");
            targetConferenceId = GetElementAsInt(sXML, "targetConferenceId");
            // Starting at 0 makes the scan cover the whole of sXML. The ref offset carries the
            // position from one call to the next.
            offset = 0;
            c.Clear();
            sLabel = GetElement(sXML, "participantIds", ref offset);
            // The loop ends when GetElement returns an empty string.
            while (sLabel != "")
            {
                string tempLabel = (string)sLabel;
                c.Add (tempLabel);
                sLabel = GetElement(sXML, "participantIds", ref offset);
            }
            // If no id was found, the existing participantIds value is left untouched.
            if (c.Count > 0)
            {
                participantIds = new string[c.Count];
                for (int i = 0; i < c.Count; i++)
                {
                    participantIds[i] = (String)c[i];
                }
            }
        }
    }

    /// <summary>
    /// Request that carries only the id of the conference whose participants are wanted.
    /// </summary>
    public class GetParticipantListRequest : BaseRequest
    {
        public int conferenceId;

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise Equals compares.
        /// </summary>
        public static bool operator ==(GetParticipantListRequest lhs, GetParticipantListRequest rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(GetParticipantListRequest lhs, GetParticipantListRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Equal when the base parts match and the conference ids are the same number.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as GetParticipantListRequest) == null) return false;
            if (!base.Equals(obj)) return false;
            GetParticipantListRequest ot = (GetParticipantListRequest)obj;
            if (conferenceId != ot.conferenceId) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Always writes the id, so 0 is sent as <conferenceId>0</conferenceId>.
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // Reads the id written above by the same element name.
            conferenceId = GetElementAsInt(sXML, "conferenceId");
        }
    }

    /// <summary>
    /// Response that lists the participants of one conference as ConferenceParticipant objects.
    /// Each participant is nested inside its own participants element.
    /// </summary>
    public class GetParticipantListResponse : BaseResponse
    {
        public int conferenceId;
        public ConferenceParticipant[] participants;

        /// <summary>
        /// Null checks go through object so they do not call this operator again.
        /// </summary>
        public static bool operator ==(GetParticipantListResponse lhs, GetParticipantListResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(GetParticipantListResponse lhs, GetParticipantListResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Entries are compared position by position with ConferenceParticipant's own != operator.
        /// What counts as a match is decided by that class.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as GetParticipantListResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            GetParticipantListResponse ot = (GetParticipantListResponse)obj;
            if (conferenceId != ot.conferenceId) return false;
            // A null list differs from any non-null list, including an empty one.
            if ((participants == null && ot.participants != null) || (participants != null && ot.participants == null))
            {
                return false;
            }
            if (participants != null && ot.participants != null)
            {
                // Unequal lengths return false before any element is compared.
                if (participants.Length != ot.participants.Length) return false;
                for (int x = 0; x < participants.Length; x++)
                {
                    if (participants[x] != ot.participants[x]) return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // The conference id is written first and always, even when it is zero.
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            if (participants != null)
            {
                foreach (ConferenceParticipant si in participants)
                {
                    // Null entries are skipped. An array [p1, null, p2] writes two participants
                    // elements and reads back as a two-element array, which no longer equals the
                    // original.
                    if (si == null)
                        continue;

                    // The wrapper element opens here, the participant writes its fields inside it,
                    // and WriteEndElement closes it. Without that close, the next participant
                    // would be nested inside this one.
                    xmlWriter.WriteStartElement("participants");
                    si.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // The ArrayList collects the parsed participants until their count is known.
            String sLabel = "";
            int offset;

            ArrayList c = new ArrayList();

            conferenceId = GetElementAsInt(sXML, "conferenceId");
            offset = 0;
            c.Clear();
            // Here GetElement yields the inner XML of each participants element. The ref offset
            // lets the next call move on to the next one.
            sLabel = GetElement(sXML, "participants", ref offset);
            while (sLabel != "")
            {
                // A fresh ConferenceParticipant per element keeps the entries independent and lets
                // that class parse its own fields.
                ConferenceParticipant tempLabel = new ConferenceParticipant();
                tempLabel.DeserializeProperties(sLabel);
                c.Add (tempLabel);
                sLabel = GetElement(sXML, "participants", ref offset);
            }
            // If no participants element was found, the participants field keeps its previous
            // value.
            if (c.Count > 0)
            {
                // The array is sized to the exact count, and entries keep the order they had in
                // the XML.
                participants = new ConferenceParticipant[c.Count];
                for (int i = 0; i < c.Count; i++)
                {
                    participants[i] = (ConferenceParticipant)c[i];
                }
            }
        }
    }

    /// <summary>
    /// Request to change the participation mode of one participant in a given conference.
    /// </summary>
    public class ChangeParticipantTypeRequest : BaseRequest
    {
        public int conferenceId;
        public string participantId;
        public ConferenceParticipantType.TYPE participationMode;

        /// <summary>
        /// Reference null checks first, then field comparison through Equals.
        /// </summary>
        public static bool operator ==(ChangeParticipantTypeRequest lhs, ChangeParticipantTypeRequest rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ChangeParticipantTypeRequest lhs, ChangeParticipantTypeRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// All three fields must match after the base check. The mode is compared as an enum value.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ChangeParticipantTypeRequest) == null) return false;
            if (!base.Equals(obj)) return false;
            ChangeParticipantTypeRequest ot = (ChangeParticipantTypeRequest)obj;
            if (conferenceId != ot.conferenceId) return false;
            if (participantId != ot.participantId) return false;
            if (participationMode != ot.participationMode) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Elements are written in a fixed order: conferenceId, participantId,
            // participationMode.
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("participantId", participantId);
            // The mode is sent as the text ConferenceParticipantType.GetNameFromType gives, not as
            // a number. GetTypeFromName must map that text back for a round trip to restore the
            // same value.
            xmlWriter.WriteElementString("participationMode", ConferenceParticipantType.GetNameFromType(participationMode));  
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // The int and string fields are read by element name.
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            participantId = GetElement(sXML, "participantId");
            // The mode text is read first and then converted by GetTypeFromName. What comes back
            // for a missing or unknown name is decided by that method.
            participationMode = ConferenceParticipantType.GetTypeFromName(GetElement(sXML, "participationMode"));
        }
    }

    /// <summary>
    /// Response carrying back the conference id, participant id and participation mode, with the
    /// same layout as ChangeParticipantTypeRequest.
    /// </summary>
    public class ChangeParticipantTypeResponse : BaseResponse
    {
        public int conferenceId;
        public string participantId;
        public ConferenceParticipantType.TYPE participationMode;

        /// <summary>
        /// Null handling is the same as in the request class.
        /// </summary>
        public static bool operator ==(ChangeParticipantTypeResponse lhs, ChangeParticipantTypeResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ChangeParticipantTypeResponse lhs, ChangeParticipantTypeResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Equal only when conference id, participant id and mode all match after the base check.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ChangeParticipantTypeResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            ChangeParticipantTypeResponse ot = (ChangeParticipantTypeResponse)obj;
            if (conferenceId != ot.conferenceId) return false;
            if (participantId != ot.participantId) return false;
            if (participationMode != ot.participationMode) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("participantId", participantId);
            // The enum goes on the wire by name, through the same mapping the request uses.
            xmlWriter.WriteElementString("participationMode", ConferenceParticipantType.GetNameFromType(participationMode));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");
            participantId = GetElement(sXML, "participantId");
            // The text is converted back to the enum value by GetTypeFromName.
            participationMode = ConferenceParticipantType.GetTypeFromName(GetElement(sXML, "participationMode"));
        }
    }

    /// <summary>
    /// Request holding only the id of the conference it applies to.
    /// </summary>
    public class EndWebCollabRequest : BaseRequest
    {
        public int conferenceId;

        /// <summary>
        /// Reference checks through object, then Equals.
        /// </summary>
        public static bool operator ==(EndWebCollabRequest lhs, EndWebCollabRequest rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(EndWebCollabRequest lhs, EndWebCollabRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// One field to compare after the base check.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as EndWebCollabRequest) == null) return false;
            if (!base.Equals(obj)) return false;
            EndWebCollabRequest ot = (EndWebCollabRequest)obj;
            if (conferenceId != ot.conferenceId) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // The id is written as decimal text.
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // The id is parsed back from the element of the same name.
            conferenceId = GetElementAsInt(sXML, "conferenceId");
        }
    }

    /// <summary>
    /// Response that echoes a conference id.
    /// </summary>
    public class EndWebCollabResponse : BaseResponse
    {
        public int conferenceId;

        public static bool operator ==(EndWebCollabResponse lhs, EndWebCollabResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(EndWebCollabResponse lhs, EndWebCollabResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Equal when the base parts match and the ids are the same.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as EndWebCollabResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            EndWebCollabResponse ot = (EndWebCollabResponse)obj;
            if (conferenceId != ot.conferenceId) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // The id is always written, including 0.
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // Reads the id written by SerializeProperties.
            conferenceId = GetElementAsInt(sXML, "conferenceId");
        }
    }

    /// <summary>
    /// Event carrying two ConferenceResource objects, one for the conference before the id change
    /// and one for after. Either may be null.
    /// </summary>
    public class ConferenceIdChangedEvent : BaseMessage
    {
        public ConferenceResource oldConference;
        public ConferenceResource newConference;

        /// <summary>
        /// Null checks cast to object so they do not call this operator again.
        /// </summary>
        public static bool operator ==(ConferenceIdChangedEvent lhs, ConferenceIdChangedEvent rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ConferenceIdChangedEvent lhs, ConferenceIdChangedEvent rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Both resources are compared with ConferenceResource's own != operator after the base
        /// check.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ConferenceIdChangedEvent) == null) return false;
            if (!base.Equals(obj)) return false;
            ConferenceIdChangedEvent ot = (ConferenceIdChangedEvent)obj;
            if (oldConference != ot.oldConference) return false;
            if (newConference != ot.newConference) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // A null resource writes no element at all, and DeserializeProperties then finds
            // nothing to read for it.
            if (oldConference != null)
            {
                // The wrapper name is what tells the two resources apart, since both write the
                // same kind of inner fields.
                xmlWriter.WriteStartElement("oldConference");
                oldConference.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
            if (newConference != null)
            {
                xmlWriter.WriteStartElement("newConference");
                newConference.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // The inner XML of oldConference is fetched first, and an empty result means there is
            // nothing to parse.
            string sOldConf = GetElement(sXML, "oldConference");
            if (sOldConf != "")
            {
                // Only when content is found is a new ConferenceResource created to parse it.
                // Otherwise the field keeps its earlier value.
                oldConference = new ConferenceResource();
                oldConference.DeserializeProperties (sOldConf);
            }
            // The same steps are repeated for newConference, independently, so either one can be
            // absent.
            string sNewConf = GetElement(sXML, "newConference");
            if (sNewConf != "")
            {
                newConference = new ConferenceResource();
                newConference.DeserializeProperties (sNewConf);
            }
        }
    }

    /// <summary>
    /// Request with no fields of its own. It does not override serialization, so its XML content
    /// comes only from BaseRequest.
    /// </summary>
    public class ConferenceTypeAvailabilityRequest : BaseRequest
    {
        /// <summary>
        /// Reference null checks, then Equals.
        /// </summary>
        public static bool operator ==(ConferenceTypeAvailabilityRequest lhs, ConferenceTypeAvailabilityRequest rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ConferenceTypeAvailabilityRequest lhs, ConferenceTypeAvailabilityRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Only base.Equals decides, since this class has no fields of its own.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ConferenceTypeAvailabilityRequest) == null) return false;
            if (!base.Equals(obj)) return false;
            ConferenceTypeAvailabilityRequest ot = (ConferenceTypeAvailabilityRequest)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Response that names a conference type.
    /// </summary>
    public class ConferenceTypeAvailabilityResponse : BaseResponse
    {
        public ConferenceType.TYPE conferenceType;

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise Equals compares.
        /// </summary>
        public static bool operator ==(ConferenceTypeAvailabilityResponse lhs, ConferenceTypeAvailabilityResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ConferenceTypeAvailabilityResponse lhs, ConferenceTypeAvailabilityResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Compares the conference type as an enum value after the base check.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ConferenceTypeAvailabilityResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            ConferenceTypeAvailabilityResponse ot = (ConferenceTypeAvailabilityResponse)obj;
            if (conferenceType != ot.conferenceType) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // The type is sent as the name ConferenceType.GetNameFromType returns.
            xmlWriter.WriteElementString("conferenceType", ConferenceType.GetNameFromType(conferenceType));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // The name is turned back into the enum by ConferenceType.GetTypeFromName.
            conferenceType = ConferenceType.GetTypeFromName(GetElement(sXML, "conferenceType"));
        }
    }

    /// <summary>
    /// Event that carries one conference type.
    /// </summary>
    public class ConferenceResourcesAvailableEvent : BaseMessage
    {
        public ConferenceType.TYPE conferenceType;

        /// <summary>
        /// Null handling is the same as in every other message class.
        /// </summary>
        public static bool operator ==(ConferenceResourcesAvailableEvent lhs, ConferenceResourcesAvailableEvent rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ConferenceResourcesAvailableEvent lhs, ConferenceResourcesAvailableEvent rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Equal when the base parts match and the types are the same enum value.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ConferenceResourcesAvailableEvent) == null) return false;
            if (!base.Equals(obj)) return false;
            ConferenceResourcesAvailableEvent ot = (ConferenceResourcesAvailableEvent)obj;
            if (conferenceType != ot.conferenceType) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Same name-based encoding of the type as ConferenceTypeAvailabilityResponse.
            xmlWriter.WriteElementString("conferenceType", ConferenceType.GetNameFromType(conferenceType));
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // Parsed back through the same name lookup.
            conferenceType = ConferenceType.GetTypeFromName(GetElement(sXML, "conferenceType"));
        }
    }

    /// <summary>
    /// Request carrying six optional text settings for a conference. A null field is not sent.
    /// </summary>
    public class SetConferenceSettingsRequest : BaseRequest
    {
        public string displayName;
        public string primaryPhone;
        public string alternatePhone;
        public string moderatorCode;
        public string participantCode;
        public string pinCode;

        /// <summary>
        /// Reference null checks through object, then Equals.
        /// </summary>
        public static bool operator ==(SetConferenceSettingsRequest lhs, SetConferenceSettingsRequest rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetConferenceSettingsRequest lhs, SetConferenceSettingsRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Each string is compared by value after the base check. null equals only null, so null
        /// and "" differ.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as SetConferenceSettingsRequest) == null) return false;
            if (!base.Equals(obj)) return false;
            SetConferenceSettingsRequest ot = (SetConferenceSettingsRequest)obj;
            if (displayName != ot.displayName) return false;
            if (primaryPhone != ot.primaryPhone) return false;
            if (alternatePhone != ot.alternatePhone) return false;
            if (moderatorCode != ot.moderatorCode) return false;
            if (participantCode != ot.participantCode) return false;
            if (pinCode != ot.pinCode) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Each setting is written only when it is non-null, so a caller can send only the
            // settings it fills in. An empty string is not null and is still written as an
            // element.
            if (displayName != null)
            {
                xmlWriter.WriteElementString("displayName", displayName);  
            }
            if (primaryPhone != null)
            {
                xmlWriter.WriteElementString("primaryPhone", primaryPhone);  
            }
            if (alternatePhone != null)
            {
                xmlWriter.WriteElementString("alternatePhone", alternatePhone);  
            }
            if (moderatorCode != null)
            {
                xmlWriter.WriteElementString("moderatorCode", moderatorCode);  
            }
            if (participantCode != null)
            {
                xmlWriter.WriteElementString("participantCode", participantCode);  
            }
            if (pinCode != null)
            {
                xmlWriter.WriteElementString("pinCode", pinCode);  
            }
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // Every field is assigned from GetElement whether or not its element was present. A
            // setting that was not sent becomes whatever GetElement returns for a missing name, so
            // a request with null fields, once round-tripped, equals the original only if that
            // value is null.
            displayName = GetElement(sXML, "displayName");
            primaryPhone = GetElement(sXML, "primaryPhone");
            alternatePhone = GetElement(sXML, "alternatePhone");
            moderatorCode = GetElement(sXML, "moderatorCode");
            participantCode = GetElement(sXML, "participantCode");
            pinCode = GetElement(sXML, "pinCode");
        }
    }

    /// <summary>
    /// Response with no fields of its own. Its XML content comes from BaseResponse alone.
    /// </summary>
    public class SetConferenceSettingsResponse : BaseResponse
    {
        /// <summary>
        /// Reference null checks, then Equals.
        /// </summary>
        public static bool operator ==(SetConferenceSettingsResponse lhs, SetConferenceSettingsResponse rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetConferenceSettingsResponse lhs, SetConferenceSettingsResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Only the base comparison applies here.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as SetConferenceSettingsResponse) == null) return false;
            if (!base.Equals(obj)) return false;
            SetConferenceSettingsResponse ot = (SetConferenceSettingsResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Event carrying the server name, display name, two bridge numbers and three codes of a
    /// conference resource. It uses the same skip-if-null layout as SetConferenceSettingsRequest.
    /// </summary>
    public class ConferenceResourceChangeEvent : BaseMessage
    {
        public string serverName;
        public string displayName;
        public string primaryBridgeNumber;
        public string secondaryBridgeNumber;
        public string moderatorCode;
        public string participantCode;
        public string pinCode;

        /// <summary>
        /// The null cases are settled by reference checks, and Equals handles the rest.
        /// </summary>
        public static bool operator ==(ConferenceResourceChangeEvent lhs, ConferenceResourceChangeEvent rhs)
        {
            if ((((object)lhs) == null) && (((object)rhs) == null))
            {
                return true;
            }
            if ((((object)lhs) == null) || (((object)rhs) == null))
            {
                return false;
            }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ConferenceResourceChangeEvent lhs, ConferenceResourceChangeEvent rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// All seven strings must match by value after the base check. The first mismatch returns
        /// false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if ((obj as ConferenceResourceChangeEvent) == null) return false;
            if (!base.Equals(obj)) return false;
            ConferenceResourceChangeEvent ot = (ConferenceResourceChangeEvent)obj;
            if (serverName != ot.serverName) return false;
            if (displayName != ot.displayName) return false;
            if (primaryBridgeNumber != ot.primaryBridgeNumber) return false;
            if (secondaryBridgeNumber != ot.secondaryBridgeNumber) return false;
            if (moderatorCode != ot.moderatorCode) return false;
            if (participantCode != ot.participantCode) return false;
            if (pinCode != ot.pinCode) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Serialize all only the properties that need to be sent
        /// </summary>
        /// <param name="xmlWriter">Should be valid and expecting a sub xml element</param>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Fields are written in declaration order, and only those that are non-null.
            if (serverName != null)
            {
                xmlWriter.WriteElementString("serverName", serverName);  
            }
            if (displayName != null)
            {
                xmlWriter.WriteElementString("displayName", displayName);  
            }
            if (primaryBridgeNumber != null)
            {
                xmlWriter.WriteElementString("primaryBridgeNumber", primaryBridgeNumber);  
            }
            if (secondaryBridgeNumber != null)
            {
                xmlWriter.WriteElementString("secondaryBridgeNumber", secondaryBridgeNumber);  
            }
            if (moderatorCode != null)
            {
                xmlWriter.WriteElementString("moderatorCode", moderatorCode);  
            }
            if (participantCode != null)
            {
                xmlWriter.WriteElementString("participantCode", participantCode);  
            }
            if (pinCode != null)
            {
                xmlWriter.WriteElementString("pinCode", pinCode);  
            }
        }

        /// <summary>
        /// Atleast the main element to differentiate between the root xml element and the class xml element
        /// </summary>
        /// <param name="sXML">e.g. the inner xml of the root element</param>
        public override void DeserializeProperties(String sXML)
        {
            // All seven fields are overwritten from GetElement, including ones whose elements were
            // absent from sXML.
            serverName = GetElement(sXML, "serverName");
            displayName = GetElement(sXML, "displayName");
            primaryBridgeNumber = GetElement(sXML, "primaryBridgeNumber");
            secondaryBridgeNumber = GetElement(sXML, "secondaryBridgeNumber");
            moderatorCode = GetElement(sXML, "moderatorCode");
            participantCode = GetElement(sXML, "participantCode");
            pinCode = GetElement(sXML, "pinCode");
        }
    }
}
