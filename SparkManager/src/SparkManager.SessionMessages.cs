/*
 * Defines session-related messages that each write their public fields as XML child elements and
 * read them back, with value equality on top. Each SerializeProperties writes one element per
 * field to the supplied XmlTextWriter. It skips an optional field when its companion Specified
 * flag is false or its reference is null. Each DeserializeProperties reads the same tag names from
 * an XML string through the base type's GetElement helpers. Nested arrays are built by scanning
 * repeated tags with a shared cursor, collecting results in an ArrayList, then copying them into a
 * typed array. The == and != operators route to Equals, which checks the base type first and then
 * every field in declaration order.
 */
using System;
using System.Collections;
using System.Xml;
using System.Linq.Expressions;

#pragma warning disable 0219

namespace SparkManager
{
    /// <summary>
    /// Response carrying a list of session records. The base response's own state is checked
    /// through base.Equals before the list is compared.
    /// </summary>
    public class GetSessionListResponse : BaseResponse
    {
        /// <summary>
        /// Serialized as one 'sessionList' element per non-null entry, with no enclosing wrapper.
        /// Deserialization only assigns it when at least one entry is found.
        /// </summary>
        public SessionInformation[] sessionList;

        /// <summary>
        /// Both operands are cast to object before the null tests so those checks use reference
        /// comparison. Writing lhs == null here would call this same operator again and recurse
        /// without end.
        /// </summary>
        public static bool operator ==(GetSessionListResponse lhs, GetSessionListResponse rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                // Two null references are equal, so (null == null) is true.
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                // Exactly one side null: unequal, without calling Equals on a null reference.
                return false;
            }
            // Both non-null, so the comparison is delegated to the virtual Equals.
            return (lhs.Equals(rhs));
        }
        /// <summary>
        /// Defined as the negation of ==, so it shares its null handling: null != null is false,
        /// and null != instance is true.
        /// </summary>
        public static bool operator !=(GetSessionListResponse lhs, GetSessionListResponse rhs)
        {
            return (!(lhs == rhs));
        }
        /// <summary>
        /// Returns false for null or a different type, then defers to the base type's comparison,
        /// then compares the list entry by entry.
        /// </summary>
        public override bool Equals(object obj)
        {

            // The 'as' cast yields null for null or a foreign type. Comparing that result with
            // null goes through the overloaded ==, whose object casts stop it recursing back into
            // Equals.
            if (obj as GetSessionListResponse == null)
                return false;

            // The base type's fields must match before any field declared here is looked at.
            if (!base.Equals(obj))
                return false;

            // The direct cast cannot throw here because the 'as' test above has already succeeded.
            GetSessionListResponse temp = (GetSessionListResponse)obj;

            // One list null and the other not counts as unequal. Two null lists count as equal and
            // fall through to the final true.
            if (this.sessionList == null && temp.sessionList != null ||
                this.sessionList != null && temp.sessionList == null)
            {
                return false;
            }
            else if (this.sessionList != null && temp.sessionList != null)
            {
                // Lengths must match, then entries are compared pairwise in order with
                // SessionInformation's != operator. The same sessions in a different order make
                // the responses unequal.
                if (this.sessionList.Length != temp.sessionList.Length)
                    return false;
                for (int x = 0; x < this.sessionList.Length; x++)
                {
                    if (this.sessionList[x] != temp.sessionList[x])
                        return false;
                }

            }

            return true;
        }
        /// <summary>
        /// Only the base type's hash is returned, so none of the fields compared in Equals
        /// contribute to it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes nothing when the list is null or empty. Null entries are skipped: for a list of
        /// three whose middle entry is null, only two 'sessionList' elements are written.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (sessionList != null)
            {
                foreach (SessionInformation i in sessionList)
                {
                    // A null entry produces no element at all, so positions shift relative to the
                    // in-memory array.
                    if (i == null)
                        continue;
                    // A null prefix and namespace open a plain 'sessionList' element. The entry
                    // writes its own child elements inside it before it is closed.
                    xmlWriter.WriteStartElement(null, "sessionList", null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();

                }
            }

        }

        /// <summary>
        /// Rebuilds the list by repeatedly searching the whole input for 'sessionList' tags and
        /// parsing each tag body into a new SessionInformation.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {

            int pos;
            string sTagValue = "";
            ArrayList arrlist = new System.Collections.ArrayList();


            // pos is the cursor handed by reference to every GetElement call of the scan. It
            // starts at the beginning of the input.
            pos = 0;
            arrlist.Clear();

            {
                // The first lookup primes the loop. Each later lookup at the loop's end reuses the
                // same pos.
                sTagValue = GetElement(sXML, "sessionList", ref pos);
                // The scan stops at the first empty string returned by GetElement.
                while (sTagValue != "")
                {
                    SessionInformation element = new SessionInformation();
                    // Each tag body is handed whole to the element's own DeserializeProperties,
                    // which reads its nested fields.
                    element.DeserializeProperties(sTagValue);
                    arrlist.Add(element);

                    sTagValue = GetElement(sXML, "sessionList", ref pos);
                }
                // When nothing was found the field is left as it was. A fresh instance keeps null,
                // and a reused instance keeps its previous list.
                if (arrlist.Count > 0)
                {
                    {
                        // The ArrayList is copied into a typed array of exactly the found count,
                        // keeping document order.
                        sessionList = new SessionInformation[arrlist.Count];
                        for (int x = 0; x < arrlist.Count; x++)
                        {
                            sessionList[x] = ((SessionInformation)arrlist[x]);
                        }
                    }
                }
            }

        }
    }


    /// <summary>
    /// Event describing a session arriving on a connection. It carries caller details, redirect
    /// information, optional ring settings, a property list and a target id.
    /// </summary>
    public class IncomingSessionEvent : BaseMessage
    {
        public int connectionId;
        public MediaType.TYPE mediaType;
        public string remoteAddress;
        public string remoteUserExtension;
        public string remoteUserName;
        /// <summary>
        /// Paired with remoteUserContactIdSpecified. The number is written only when the flag is
        /// true, and reading sets the flag from the isSpecified result of GetElementAsInt.
        /// </summary>
        public int remoteUserContactId;
        public bool remoteUserContactIdSpecified;
        public string subject;
        /// <summary>
        /// remoteSession and idPrivacySet start false and are always written, whatever their value.
        /// </summary>
        public bool remoteSession = false;
        public bool idPrivacySet = false;
        public int lineAppearanceId;
        public string lineAppearanceOwner;
        public RedirectReason.TYPE redirectReason;
        public string redirectName;
        public string redirectNumber;
        /// <summary>
        /// Serialized as a 'propertyList' wrapper holding one 'property' element per non-null
        /// entry.
        /// </summary>
        public Property[] propertyList;
        /// <summary>
        /// ringMode and ringContinuous each have a Specified flag. The value reaches the XML only
        /// when that flag is true.
        /// </summary>
        public int ringMode;
        public bool ringModeSpecified;
        public bool ringContinuous;
        public bool ringContinuousSpecified;
        /// <summary>
        /// Starts at -3 and is always written, so an instance whose targetId was never set still
        /// sends -3.
        /// </summary>
        public int targetId = -3;

        /// <summary>
        /// Same reference-based null handling as the other message operators; the object casts
        /// prevent recursion.
        /// </summary>
        public static bool operator ==(IncomingSessionEvent lhs, IncomingSessionEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return (lhs.Equals(rhs));
        }
        /// <summary>
        /// Negation of ==, so null operands behave as they do there.
        /// </summary>
        public static bool operator !=(IncomingSessionEvent lhs, IncomingSessionEvent rhs)
        {
            return (!(lhs == rhs));
        }
        /// <summary>
        /// Compares every field, including each Specified flag and each optional value even when
        /// its flag is false. For example, two events with ringModeSpecified false but ringMode 1
        /// and 2 serialize alike yet are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj as IncomingSessionEvent == null)
                return false;

            if (!base.Equals(obj))
                return false;

            IncomingSessionEvent temp = (IncomingSessionEvent)obj;

            if (this.connectionId != temp.connectionId)
                return false;
            if (this.mediaType != temp.mediaType)
                return false;
            // Strings are compared with the string != operator, which compares contents; null
            // equals only null.
            if (this.remoteAddress != temp.remoteAddress)
                return false;
            if (this.remoteUserExtension != temp.remoteUserExtension)
                return false;
            if (this.remoteUserName != temp.remoteUserName)
                return false;
            if (this.remoteUserContactId != temp.remoteUserContactId)
                return false;
            if (this.remoteUserContactIdSpecified != temp.remoteUserContactIdSpecified)
                return false;
            if (this.subject != temp.subject)
                return false;
            if (this.remoteSession != temp.remoteSession)
                return false;
            if (this.idPrivacySet != temp.idPrivacySet)
                return false;
            if (this.lineAppearanceId != temp.lineAppearanceId)
                return false;
            if (this.lineAppearanceOwner != temp.lineAppearanceOwner)
                return false;
            // Enum fields compare by underlying value, not by the names written to XML.
            if (this.redirectReason != temp.redirectReason)
                return false;
            if (this.redirectName != temp.redirectName)
                return false;
            if (this.redirectNumber != temp.redirectNumber)
                return false;

            // Null and non-null property lists are unequal; two null lists pass this check.
            if (this.propertyList == null && temp.propertyList != null ||
                this.propertyList != null && temp.propertyList == null)
            {
                return false;
            }
            else if (this.propertyList != null && temp.propertyList != null)
            {
                // Properties must match in count and in order, each pair compared with Property's
                // != operator.
                if (this.propertyList.Length != temp.propertyList.Length)
                    return false;
                for (int x = 0; x < this.propertyList.Length; x++)
                {
                    if (this.propertyList[x] != temp.propertyList[x])
                        return false;
                }

            }

            if (this.ringMode != temp.ringMode)
                return false;
            if (this.ringModeSpecified != temp.ringModeSpecified)
                return false;
            if (this.ringContinuous != temp.ringContinuous)
                return false;
            if (this.ringContinuousSpecified != temp.ringContinuousSpecified)
                return false;
            if (this.targetId != temp.targetId)
                return false;

            return true;

        }
        /// <summary>
        /// Returns only the base type's hash; the event fields compared in Equals do not feed into
        /// it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes fields in declaration order. remoteAddress, remoteUserName and subject are
        /// written even when null. remoteUserExtension, lineAppearanceOwner, redirectName and
        /// redirectNumber are omitted when null.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Integers are written as text through Convert.ToString.
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            // Enum values are written as names through MediaType.GetNameFromType; the reader maps
            // them back with GetTypeFromName.
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            xmlWriter.WriteElementString("remoteAddress", remoteAddress);
            if (remoteUserExtension != null)
            {
                xmlWriter.WriteElementString("remoteUserExtension", remoteUserExtension);
            }
            xmlWriter.WriteElementString("remoteUserName", remoteUserName);
            // The contact id is written only when flagged, so a value of 0 with the flag false
            // leaves no element.
            if (remoteUserContactIdSpecified)
            {
                xmlWriter.WriteElementString("remoteUserContactId", Convert.ToString(remoteUserContactId));
            }
            xmlWriter.WriteElementString("subject", subject);
            // Booleans go through the base WriteBoolElement helper rather than WriteElementString.
            WriteBoolElement(xmlWriter, "remoteSession", remoteSession);
            WriteBoolElement(xmlWriter, "idPrivacySet", idPrivacySet);
            xmlWriter.WriteElementString("lineAppearanceId", Convert.ToString(lineAppearanceId));
            if (lineAppearanceOwner != null)
            {
                xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
            }

            xmlWriter.WriteElementString("redirectReason", RedirectReason.GetNameFromType(redirectReason));
            if (redirectName != null)
            {
                xmlWriter.WriteElementString("redirectName", redirectName);
            }
            if (redirectNumber != null)
            {
                xmlWriter.WriteElementString("redirectNumber", redirectNumber);
            }
            // Unlike the session list, properties sit under one 'propertyList' wrapper with a
            // 'property' element per non-null entry. An empty array still writes an empty wrapper.
            if (propertyList != null)
            {
                // The wrapper is opened before the loop and closed after it, so every 'property'
                // element is nested inside it.
                xmlWriter.WriteStartElement(null, "propertyList", null);
                foreach (Property i in propertyList)
                {
                    if (i == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "property", null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();

                }
                xmlWriter.WriteEndElement();
            }
            // ringMode and ringContinuous are written only when their flags are set.
            if (ringModeSpecified)
            {
                xmlWriter.WriteElementString("ringMode", Convert.ToString(ringMode));
            }
            if (ringContinuousSpecified)
            {
                WriteBoolElement(xmlWriter, "ringContinuous", ringContinuous);
            }
            // Always written, including the -3 default.
            xmlWriter.WriteElementString("targetId", Convert.ToString(targetId));
        }

        /// <summary>
        /// Looks up each scalar field by tag name in the whole input. Properties are searched only
        /// inside the body of the 'propertyList' element.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string sTagValue = "";
            ArrayList arrlist = new System.Collections.ArrayList();

            // One flag is reused for every optional field. Each Specified field is copied from it
            // immediately after the call that fills it, before the next optional read can
            // overwrite it.
            bool isSpecified = false;

            // Fields without a flag are assigned straight from the lookup, so any earlier value on
            // the instance is replaced.
            connectionId = GetElementAsInt(sXML, "connectionId");
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            remoteAddress = GetElement(sXML, "remoteAddress");
            remoteUserExtension = GetElement(sXML, "remoteUserExtension");
            remoteUserName = GetElement(sXML, "remoteUserName");
            // The ref overload reports through isSpecified, which is then stored in
            // remoteUserContactIdSpecified.
            remoteUserContactId = GetElementAsInt(sXML, "remoteUserContactId", ref isSpecified);
            remoteUserContactIdSpecified = isSpecified;
            subject = GetElement(sXML, "subject");
            remoteSession = GetElementAsBool(sXML, "remoteSession");
            idPrivacySet = GetElementAsBool(sXML, "idPrivacySet");
            lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");
            lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");
            redirectReason = RedirectReason.GetTypeFromName(GetElement(sXML, "redirectReason"));
            redirectName = GetElement(sXML, "redirectName");
            redirectNumber = GetElement(sXML, "redirectNumber");
            // pos only drives the property scan; the scalar lookups above use the overloads
            // without a cursor.
            pos = 0;
            arrlist.Clear();
            // Searching within the wrapper's body keeps 'property' tags elsewhere in the message
            // out of the list.
            string propLstXml = GetElement(sXML, "propertyList");
            {
                // The cursor is relative to propLstXml, not to the whole message.
                sTagValue = GetElement(propLstXml, "property", ref pos);
                while (sTagValue != "")
                {
                    Property element = new Property();
                    element.DeserializeProperties(sTagValue);
                    arrlist.Add(element);

                    sTagValue = GetElement(propLstXml, "property", ref pos);
                }
                // With no properties found, propertyList is left unchanged rather than being set
                // to null or an empty array.
                if (arrlist.Count > 0)
                {
                    {
                        // Copies the collected properties into a typed array, keeping the order in
                        // which they were read.
                        propertyList = new Property[arrlist.Count];
                        for (int x = 0; x < arrlist.Count; x++)
                        {
                            propertyList[x] = ((Property)arrlist[x]);
                        }
                    }
                }
            }

            // The same isSpecified local is reused. Each flag is copied immediately so the next
            // optional read cannot disturb it.
            ringMode = GetElementAsInt(sXML, "ringMode", ref isSpecified);
            ringModeSpecified = isSpecified;
            ringContinuous = GetElementAsBool(sXML, "ringContinuous", ref isSpecified);
            ringContinuousSpecified = isSpecified;
            // Assigned unconditionally from the plain overload, so the -3 default is replaced by
            // whatever GetElementAsInt returns.
            targetId = GetElementAsInt(sXML, "targetId");
        }
    }


    /// <summary>
    /// Event for a session that has been set up. It adds an optional conference id and four call
    /// flags to most of the incoming-session fields, but has no privacy, ring or target fields.
    /// </summary>
    public class SessionCreatedEvent : BaseMessage
    {
        public int connectionId;
        /// <summary>
        /// Paired with conferenceIdSpecified; written only when the flag is true, and read through
        /// the ref overload that sets it.
        /// </summary>
        public int conferenceId;
        public bool conferenceIdSpecified;
        public MediaType.TYPE mediaType;
        public string remoteAddress;
        public string remoteUserExtension;
        public string remoteUserName;
        public int remoteUserContactId;
        public bool remoteUserContactIdSpecified;
        public string subject;
        public int lineAppearanceId;
        public string lineAppearanceOwner;
        public bool remoteSession = false;
        public RedirectReason.TYPE redirectReason;
        public string redirectName;
        public string redirectNumber;
        public Property[] propertyList;
        /// <summary>
        /// The four trailing flags are always written and always read back with the plain bool
        /// lookup.
        /// </summary>
        public bool emergencyCall = false;
        public bool editDialing = false;
        /// <summary>
        /// Defaults to true, unlike the other flags here.
        /// </summary>
        public bool outgoing = true;
        public bool bridgeReferredByCM = false;

        /// <summary>
        /// Reference-based null checks through object casts, then Equals; mirrors the other message
        /// operators.
        /// </summary>
        public static bool operator ==(SessionCreatedEvent lhs, SessionCreatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return (lhs.Equals(rhs));
        }
        public static bool operator !=(SessionCreatedEvent lhs, SessionCreatedEvent rhs)
        {
            return (!(lhs == rhs));
        }
        /// <summary>
        /// Checks the type, then the base fields, then every field including Specified flags,
        /// comparing the property list element by element.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj as SessionCreatedEvent == null)
                return false;

            if (!base.Equals(obj))
                return false;

            SessionCreatedEvent temp = (SessionCreatedEvent)obj;

            if (this.connectionId != temp.connectionId)
                return false;
            if (this.conferenceId != temp.conferenceId)
                return false;
            if (this.conferenceIdSpecified != temp.conferenceIdSpecified)
                return false;
            if (this.mediaType != temp.mediaType)
                return false;
            if (this.remoteAddress != temp.remoteAddress)
                return false;
            if (this.remoteUserExtension != temp.remoteUserExtension)
                return false;
            if (this.remoteUserName != temp.remoteUserName)
                return false;
            if (this.remoteUserContactId != temp.remoteUserContactId)
                return false;
            if (this.remoteUserContactIdSpecified != temp.remoteUserContactIdSpecified)
                return false;
            if (this.subject != temp.subject)
                return false;
            if (this.lineAppearanceId != temp.lineAppearanceId)
                return false;
            if (this.lineAppearanceOwner != temp.lineAppearanceOwner)
                return false;
            if (this.remoteSession != temp.remoteSession)
                return false;
            if (this.redirectReason != temp.redirectReason)
                return false;
            if (this.redirectName != temp.redirectName)
                return false;
            if (this.redirectNumber != temp.redirectNumber)
                return false;

            // Null and non-null property lists are unequal; two null lists pass.
            if (this.propertyList == null && temp.propertyList != null ||
                this.propertyList != null && temp.propertyList == null)
            {
                return false;
            }
            else if (this.propertyList != null && temp.propertyList != null)
            {
                if (this.propertyList.Length != temp.propertyList.Length)
                    return false;
                for (int x = 0; x < this.propertyList.Length; x++)
                {
                    // Pairwise Property comparison in order; a reordered list is unequal.
                    if (this.propertyList[x] != temp.propertyList[x])
                        return false;
                }

            }

            if (this.emergencyCall != temp.emergencyCall)
                return false;
            if (this.editDialing != temp.editDialing)
                return false;
            if (this.outgoing != temp.outgoing)
                return false;
            if (this.bridgeReferredByCM != temp.bridgeReferredByCM)
                return false;

            return true;

        }
        /// <summary>
        /// Only the base type's hash is returned.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// remoteAddress, remoteUserName and subject are always written. The conference and contact
        /// ids depend on their flags, and the other strings are skipped when null.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            xmlWriter.WriteElementString("remoteAddress", remoteAddress);
            if (remoteUserExtension != null)
            {
                xmlWriter.WriteElementString("remoteUserExtension", remoteUserExtension);
            }
            xmlWriter.WriteElementString("remoteUserName", remoteUserName);
            if (remoteUserContactIdSpecified)
            {
                xmlWriter.WriteElementString("remoteUserContactId", Convert.ToString(remoteUserContactId));
            }
            xmlWriter.WriteElementString("subject", subject);
            xmlWriter.WriteElementString("lineAppearanceId", Convert.ToString(lineAppearanceId));
            if (lineAppearanceOwner != null)
            {
                xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
            }
            // remoteSession is written here after the line appearance fields, a different position
            // from IncomingSessionEvent.
            WriteBoolElement(xmlWriter, "remoteSession", remoteSession);
            xmlWriter.WriteElementString("redirectReason", RedirectReason.GetNameFromType(redirectReason));
            if (redirectName != null)
            {
                xmlWriter.WriteElementString("redirectName", redirectName);
            }
            if (redirectNumber != null)
            {
                xmlWriter.WriteElementString("redirectNumber", redirectNumber);
            }
            // Same wrapper layout as the other property lists: an empty array writes an empty
            // 'propertyList', and null entries are skipped.
            if (propertyList != null)
            {
                xmlWriter.WriteStartElement(null, "propertyList", null);
                foreach (Property i in propertyList)
                {
                    if (i == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "property", null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();

                }
                xmlWriter.WriteEndElement();
            }
            // All four flags are written every time, whether true or false.
            WriteBoolElement(xmlWriter, "emergencyCall", emergencyCall);
            WriteBoolElement(xmlWriter, "editDialing", editDialing);
            WriteBoolElement(xmlWriter, "outgoing", outgoing);
            WriteBoolElement(xmlWriter, "bridgeReferredByCM", bridgeReferredByCM);
        }

        /// <summary>
        /// Reads fields by tag name, sharing one isSpecified local across the optional ids and one
        /// cursor for the property scan inside 'propertyList'.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string sTagValue = "";
            ArrayList arrlist = new System.Collections.ArrayList();

            bool isSpecified = false;

            connectionId = GetElementAsInt(sXML, "connectionId");
            // The conference id flag is copied out before the next ref call reuses isSpecified.
            conferenceId = GetElementAsInt(sXML, "conferenceId", ref isSpecified);
            conferenceIdSpecified = isSpecified;
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            remoteAddress = GetElement(sXML, "remoteAddress");
            remoteUserExtension = GetElement(sXML, "remoteUserExtension");
            remoteUserName = GetElement(sXML, "remoteUserName");
            remoteUserContactId = GetElementAsInt(sXML, "remoteUserContactId", ref isSpecified);
            remoteUserContactIdSpecified = isSpecified;
            subject = GetElement(sXML, "subject");
            lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");
            lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");
            remoteSession = GetElementAsBool(sXML, "remoteSession");
            redirectReason = RedirectReason.GetTypeFromName(GetElement(sXML, "redirectReason"));
            redirectName = GetElement(sXML, "redirectName");
            redirectNumber = GetElement(sXML, "redirectNumber");
            pos = 0;
            arrlist.Clear();
            // The property scan only sees the body of 'propertyList'.
            string propLstXml = GetElement(sXML, "propertyList");
            {
                sTagValue = GetElement(propLstXml, "property", ref pos);
                while (sTagValue != "")
                {
                    Property element = new Property();
                    element.DeserializeProperties(sTagValue);
                    arrlist.Add(element);

                    sTagValue = GetElement(propLstXml, "property", ref pos);
                }
                // An empty property scan leaves propertyList as it was.
                if (arrlist.Count > 0)
                {
                    {
                        propertyList = new Property[arrlist.Count];
                        for (int x = 0; x < arrlist.Count; x++)
                        {
                            propertyList[x] = ((Property)arrlist[x]);
                        }
                    }
                }
            }
            emergencyCall = GetElementAsBool(sXML, "emergencyCall");
            editDialing = GetElementAsBool(sXML, "editDialing");
            // Assigned from GetElementAsBool, so the true default does not survive deserialization
            // unless that call returns true.
            outgoing = GetElementAsBool(sXML, "outgoing");
            bridgeReferredByCM = GetElementAsBool(sXML, "bridgeReferredByCM");
        }
    }


    /// <summary>
    /// A narrower event for a redirect, with no extension, conference id, redirect details or
    /// flags. Its property list uses the same wrapper layout as the others.
    /// </summary>
    public class RedirectCreatedEvent : BaseMessage
    {
        public int connectionId;
        public MediaType.TYPE mediaType;
        public string remoteAddress;
        public string remoteUserName;
        public int remoteUserContactId;
        public bool remoteUserContactIdSpecified;
        public string subject;
        public int lineAppearanceId;
        public string lineAppearanceOwner;
        public Property[] propertyList;

        /// <summary>
        /// Null handling through object casts, then Equals.
        /// </summary>
        public static bool operator ==(RedirectCreatedEvent lhs, RedirectCreatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return (lhs.Equals(rhs));
        }
        public static bool operator !=(RedirectCreatedEvent lhs, RedirectCreatedEvent rhs)
        {
            return (!(lhs == rhs));
        }
        /// <summary>
        /// Checks the type, then the base fields, then each field in declaration order, then the
        /// property list pairwise.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj as RedirectCreatedEvent == null)
                return false;

            if (!base.Equals(obj))
                return false;

            RedirectCreatedEvent temp = (RedirectCreatedEvent)obj;

            if (this.connectionId != temp.connectionId)
                return false;
            if (this.mediaType != temp.mediaType)
                return false;
            if (this.remoteAddress != temp.remoteAddress)
                return false;
            if (this.remoteUserName != temp.remoteUserName)
                return false;
            if (this.remoteUserContactId != temp.remoteUserContactId)
                return false;
            if (this.remoteUserContactIdSpecified != temp.remoteUserContactIdSpecified)
                return false;
            if (this.subject != temp.subject)
                return false;
            if (this.lineAppearanceId != temp.lineAppearanceId)
                return false;
            if (this.lineAppearanceOwner != temp.lineAppearanceOwner)
                return false;

            // Null versus non-null property lists are unequal; matching lists must agree in length
            // and order.
            if (this.propertyList == null && temp.propertyList != null ||
                this.propertyList != null && temp.propertyList == null)
            {
                return false;
            }
            else if (this.propertyList != null && temp.propertyList != null)
            {
                if (this.propertyList.Length != temp.propertyList.Length)
                    return false;
                for (int x = 0; x < this.propertyList.Length; x++)
                {
                    if (this.propertyList[x] != temp.propertyList[x])
                        return false;
                }

            }


            return true;

        }
        /// <summary>
        /// Only the base type's hash is used.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// remoteAddress, remoteUserName and subject are written even when null. The contact id
        /// depends on its flag, and lineAppearanceOwner is skipped when null.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            xmlWriter.WriteElementString("remoteAddress", remoteAddress);
            xmlWriter.WriteElementString("remoteUserName", remoteUserName);
            if (remoteUserContactIdSpecified)
            {
                xmlWriter.WriteElementString("remoteUserContactId", Convert.ToString(remoteUserContactId));
            }
            xmlWriter.WriteElementString("subject", subject);
            xmlWriter.WriteElementString("lineAppearanceId", Convert.ToString(lineAppearanceId));
            if (lineAppearanceOwner != null)
            {
                xmlWriter.WriteElementString("lineAppearanceOwner", lineAppearanceOwner);
            }
            // Properties go under a single 'propertyList' wrapper, with null entries skipped.
            if (propertyList != null)
            {
                xmlWriter.WriteStartElement(null, "propertyList", null);
                foreach (Property i in propertyList)
                {
                    if (i == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "property", null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();

                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Mirrors the serializer's fields by name; the property list is rebuilt only from the
        /// 'propertyList' body.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string sTagValue = "";
            ArrayList arrlist = new System.Collections.ArrayList();

            bool isSpecified = false;

            connectionId = GetElementAsInt(sXML, "connectionId");
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            remoteAddress = GetElement(sXML, "remoteAddress");
            remoteUserName = GetElement(sXML, "remoteUserName");
            // remoteUserContactIdSpecified is taken from the flag reported by this ref call.
            remoteUserContactId = GetElementAsInt(sXML, "remoteUserContactId", ref isSpecified);
            remoteUserContactIdSpecified = isSpecified;
            subject = GetElement(sXML, "subject");
            lineAppearanceId = GetElementAsInt(sXML, "lineAppearanceId");
            lineAppearanceOwner = GetElement(sXML, "lineAppearanceOwner");
            pos = 0;
            arrlist.Clear();
            // The property search is confined to the wrapper's body.
            string propLstXml = GetElement(sXML, "propertyList");
            {
                sTagValue = GetElement(propLstXml, "property", ref pos);
                while (sTagValue != "")
                {
                    Property element = new Property();
                    element.DeserializeProperties(sTagValue);
                    arrlist.Add(element);

                    sTagValue = GetElement(propLstXml, "property", ref pos);
                }
                // No properties found leaves propertyList unchanged.
                if (arrlist.Count > 0)
                {
                    {
                        propertyList = new Property[arrlist.Count];
                        for (int x = 0; x < arrlist.Count; x++)
                        {
                            propertyList[x] = ((Property)arrlist[x]);
                        }
                    }
                }
            }

        }
    }


    /// <summary>
    /// Update event. Unlike the created and incoming events, its serializer omits remoteAddress,
    /// remoteUserExtension, remoteUserName and subject when they are null.
    /// </summary>
    public class SessionUpdatedEvent : BaseMessage
    {
        public int connectionId;
        /// <summary>
        /// Optional, paired with conferenceIdSpecified.
        /// </summary>
        public int conferenceId;
        public bool conferenceIdSpecified;
        public MediaType.TYPE mediaType;
        public string remoteAddress;
        public string remoteUserExtension;
        public string remoteUserName;
        public int remoteUserContactId;
        public bool remoteUserContactIdSpecified;
        public bool remoteSession = false;
        public string subject;
        public Property[] propertyList;
        /// <summary>
        /// inDialingState and isPrivacyIdSet start false and are always written.
        /// </summary>
        public bool inDialingState = false;
        public bool isPrivacyIdSet = false;
        /// <summary>
        /// Optional, paired with videoResolutionSpecified. The value is written only when the flag
        /// is true.
        /// </summary>
        public int videoResolution;
        public bool videoResolutionSpecified;

        /// <summary>
        /// Object casts keep the null checks from recursing into this operator.
        /// </summary>
        public static bool operator ==(SessionUpdatedEvent lhs, SessionUpdatedEvent rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return (lhs.Equals(rhs));
        }
        public static bool operator !=(SessionUpdatedEvent lhs, SessionUpdatedEvent rhs)
        {
            return (!(lhs == rhs));
        }
        /// <summary>
        /// Compares every field, including videoResolution even when videoResolutionSpecified is
        /// false on both sides.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj as SessionUpdatedEvent == null)
                return false;

            if (!base.Equals(obj))
                return false;

            SessionUpdatedEvent temp = (SessionUpdatedEvent)obj;

            if (this.connectionId != temp.connectionId)
                return false;
            if (this.conferenceId != temp.conferenceId)
                return false;
            if (this.conferenceIdSpecified != temp.conferenceIdSpecified)
                return false;
            if (this.mediaType != temp.mediaType)
                return false;
            if (this.remoteAddress != temp.remoteAddress)
                return false;
            if (this.remoteUserExtension != temp.remoteUserExtension)
                return false;
            if (this.remoteUserName != temp.remoteUserName)
                return false;
            if (this.remoteUserContactId != temp.remoteUserContactId)
                return false;
            if (this.remoteUserContactIdSpecified != temp.remoteUserContactIdSpecified)
                return false;
            if (this.remoteSession != temp.remoteSession)
                return false;
            if (this.subject != temp.subject)
                return false;

            // Property lists must be both null, or both non-null with equal length and
            // pairwise-equal entries.
            if (this.propertyList == null && temp.propertyList != null ||
                this.propertyList != null && temp.propertyList == null)
            {
                return false;
            }
            else if (this.propertyList != null && temp.propertyList != null)
            {
                if (this.propertyList.Length != temp.propertyList.Length)
                    return false;
                for (int x = 0; x < this.propertyList.Length; x++)
                {
                    if (this.propertyList[x] != temp.propertyList[x])
                        return false;
                }

            }

            if (this.inDialingState != temp.inDialingState)
                return false;
            if (this.isPrivacyIdSet != temp.isPrivacyIdSet)
                return false;
            if (this.videoResolution != temp.videoResolution)
                return false;
            if (this.videoResolutionSpecified != temp.videoResolutionSpecified)
                return false;

            return true;

        }
        /// <summary>
        /// Returns the base type's hash only.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Every string field is guarded by a null check here. The integers connectionId and
        /// mediaType are always written; conferenceId, remoteUserContactId and videoResolution
        /// depend on their flags.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
            xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(mediaType));
            if (remoteAddress != null)
            {
                xmlWriter.WriteElementString("remoteAddress", remoteAddress);
            }
            if (remoteUserExtension != null)
            {
                xmlWriter.WriteElementString("remoteUserExtension", remoteUserExtension);
            }
            if (remoteUserName != null)
            {
                xmlWriter.WriteElementString("remoteUserName", remoteUserName);
            }
            if (remoteUserContactIdSpecified)
            {
                xmlWriter.WriteElementString("remoteUserContactId", Convert.ToString(remoteUserContactId));
            }
            // remoteSession is written unconditionally, like the other two booleans below.
            WriteBoolElement(xmlWriter, "remoteSession", remoteSession);
            if (subject != null)
            {
                xmlWriter.WriteElementString("subject", subject);
            }
            // An empty array still writes an empty 'propertyList' wrapper; null entries are
            // skipped.
            if (propertyList != null)
            {
                xmlWriter.WriteStartElement(null, "propertyList", null);
                foreach (Property i in propertyList)
                {
                    if (i == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "property", null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();

                }
                xmlWriter.WriteEndElement();
            }
            WriteBoolElement(xmlWriter, "inDialingState", inDialingState);
            WriteBoolElement(xmlWriter, "isPrivacyIdSet", isPrivacyIdSet);
            // videoResolution is the last element and appears only when flagged.
            if (videoResolutionSpecified)
            {
                xmlWriter.WriteElementString("videoResolution", Convert.ToString(videoResolution));
            }
        }

        /// <summary>
        /// Reads each field by tag name; absent optional numbers are tracked through the shared
        /// isSpecified flag.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string sTagValue = "";
            ArrayList arrlist = new System.Collections.ArrayList();

            bool isSpecified = false;

            connectionId = GetElementAsInt(sXML, "connectionId");
            // conferenceIdSpecified is set straight from this call's flag.
            conferenceId = GetElementAsInt(sXML, "conferenceId", ref isSpecified);
            conferenceIdSpecified = isSpecified;
            mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
            remoteAddress = GetElement(sXML, "remoteAddress");
            remoteUserExtension = GetElement(sXML, "remoteUserExtension");
            remoteUserName = GetElement(sXML, "remoteUserName");
            remoteUserContactId = GetElementAsInt(sXML, "remoteUserContactId", ref isSpecified);
            remoteUserContactIdSpecified = isSpecified;
            remoteSession = GetElementAsBool(sXML, "remoteSession");
            subject = GetElement(sXML, "subject");
            pos = 0;
            arrlist.Clear();
            // Property scanning is confined to the 'propertyList' body, with pos starting at zero.
            string propLstXml = GetElement(sXML, "propertyList");
            {
                sTagValue = GetElement(propLstXml, "property", ref pos);
                while (sTagValue != "")
                {
                    Property element = new Property();
                    element.DeserializeProperties(sTagValue);
                    arrlist.Add(element);

                    sTagValue = GetElement(propLstXml, "property", ref pos);
                }
                // No properties found leaves propertyList as it was.
                if (arrlist.Count > 0)
                {
                    {
                        propertyList = new Property[arrlist.Count];
                        for (int x = 0; x < arrlist.Count; x++)
                        {
                            propertyList[x] = ((Property)arrlist[x]);
                        }
                    }
                }
            }
            inDialingState = GetElementAsBool(sXML, "inDialingState");
            isPrivacyIdSet = GetElementAsBool(sXML, "isPrivacyIdSet");
            // The last reuse of isSpecified; its value is copied into videoResolutionSpecified on
            // the next line.
            videoResolution = GetElementAsInt(sXML, "videoResolution", ref isSpecified);
            videoResolutionSpecified = isSpecified;
        }
    }

    /// <summary>
    /// Request to apply a media action to the video of a connection, optionally within a
    /// conference. It carries zero or more video descriptions.
    /// </summary>
    public class ChangeSessionVideoRequest : BaseRequest
    {
        public int connectionId;
        public int conferenceId;
        public bool conferenceIdSpecified;
        public MediaAction.TYPE action;
        /// <summary>
        /// Serialized like the session list: one 'videoInformation' element per non-null entry,
        /// with no wrapper.
        /// </summary>
        public VideoInformation[] videoInformation;

        /// <summary>
        /// Reference-based null handling through object casts, then Equals.
        /// </summary>
        public static bool operator ==(ChangeSessionVideoRequest lhs, ChangeSessionVideoRequest rhs)
        {
            if (((object)lhs == null) && ((object)rhs == null))
            {
                return true;
            }
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }
            return (lhs.Equals(rhs));
        }
        public static bool operator !=(ChangeSessionVideoRequest lhs, ChangeSessionVideoRequest rhs)
        {
            return (!(lhs == rhs));
        }
        /// <summary>
        /// Checks the type, then the base request fields, then the ids, the action and the video
        /// list pairwise.
        /// </summary>
        public override bool Equals(object obj)
        {

            if (obj as ChangeSessionVideoRequest == null)
                return false;

            if (!base.Equals(obj))
                return false;

            ChangeSessionVideoRequest temp = (ChangeSessionVideoRequest)obj;

            if (this.connectionId != temp.connectionId)
                return false;
            if (this.conferenceId != temp.conferenceId)
                return false;
            if (this.conferenceIdSpecified != temp.conferenceIdSpecified)
                return false;
            if (this.action != temp.action)
                return false;

            // One null list against a non-null one is unequal; two null lists pass.
            if (this.videoInformation == null && temp.videoInformation != null ||
                this.videoInformation != null && temp.videoInformation == null)
            {
                return false;
            }
            else if (this.videoInformation != null && temp.videoInformation != null)
            {
                if (this.videoInformation.Length != temp.videoInformation.Length)
                    return false;
                for (int x = 0; x < this.videoInformation.Length; x++)
                {
                    // Entries are compared in order with VideoInformation's != operator.
                    if (this.videoInformation[x] != temp.videoInformation[x])
                        return false;
                }

            }


            return true;

        }
        /// <summary>
        /// Only the base type's hash is returned.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// connectionId and action are always written; conferenceId only when conferenceIdSpecified
        /// is true.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            if (conferenceIdSpecified)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
            // The action enum goes out as a name through MediaAction.GetNameFromType.
            xmlWriter.WriteElementString("action", MediaAction.GetNameFromType(action));
            // Each non-null entry becomes its own 'videoInformation' element holding that entry's
            // properties. A null or empty array writes nothing.
            if (videoInformation != null)
            {
                foreach (VideoInformation i in videoInformation)
                {
                    if (i == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "videoInformation", null);
                    i.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();

                }
            }
        }

        /// <summary>
        /// Reads the ids and the action by tag name, then scans the whole input for repeated
        /// 'videoInformation' tags.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string sTagValue = "";
            ArrayList arrlist = new System.Collections.ArrayList();

            bool isSpecified = false;

            connectionId = GetElementAsInt(sXML, "connectionId");
            // conferenceIdSpecified comes from the flag this ref call reports.
            conferenceId = GetElementAsInt(sXML, "conferenceId", ref isSpecified);
            conferenceIdSpecified = isSpecified;
            action = MediaAction.GetTypeFromName(GetElement(sXML, "action"));
            pos = 0;
            arrlist.Clear();

            {
                // Unlike property lists, the search runs over the whole message rather than a
                // wrapper body.
                sTagValue = GetElement(sXML, "videoInformation", ref pos);
                // The scan stops at the first empty string returned by GetElement.
                while (sTagValue != "")
                {
                    VideoInformation element = new VideoInformation();
                    element.DeserializeProperties(sTagValue);
                    arrlist.Add(element);

                    sTagValue = GetElement(sXML, "videoInformation", ref pos);
                }
                // With no entries found, videoInformation keeps its previous value.
                if (arrlist.Count > 0)
                {
                    {
                        // Copies the collected entries into a typed array sized to the count,
                        // keeping document order.
                        videoInformation = new VideoInformation[arrlist.Count];
                        for (int x = 0; x < arrlist.Count; x++)
                        {
                            videoInformation[x] = ((VideoInformation)arrlist[x]);
                        }
                    }
                }
            }
        }
    }

}
