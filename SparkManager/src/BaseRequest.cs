/*
 * Defines the request messages. BaseRequest adds the clientId, requestId and targetId header
 * elements. It writes them ahead of any subclass elements inside the root element and reads them
 * back before calling DeserializeProperties, so subclasses handle only their own body.
 * RegisterApplicationRequest carries an application name and a set of boolean flags. Each flag is
 * paired with a ...Specified field that decides whether the flag is written and records whether it
 * was present when read. Equality is checked field by field in Equals, with typed == and !=
 * operators that handle null first, and hashing goes through the serialized XML text.
 */
using System;

using System.IO;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Header ids default to -1, and targetId to MsgId.All, so an unset value can be told from a
    /// read one. GetElementAsInt also gives -1 for a missing or unparsable element, so a missing
    /// header reads back as -1.
    /// </summary>
    public class BaseRequest : BaseMessage
    {
        /// <summary>
        /// -1 means no client id. Serialize then leaves the clientId element out, and deserializing
        /// that XML gives -1 again, so the value survives the trip.
        /// </summary>
        public Int32 clientId = -1;
        public Int32 requestId = -1;
        /// <summary>
        /// Unlike clientId, targetId is always written, even at its default.
        /// </summary>
        public Int32 targetId = MsgId.All;

        /// <summary>
        /// Compares only the three header ids. Subclass overrides call this first and then check
        /// their own fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BaseRequest))
            {
                return false;
            }
            else
            {
                BaseRequest left = (BaseRequest)obj;
                if ((left.clientId == clientId) &&
                    (left.requestId == requestId) &&
                    (left.targetId == targetId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// This operator is static and is chosen by the compile-time type of both operands. With
        /// variables typed as BaseMessage or object, == compares references instead.
        /// </summary>
        public static bool operator ==(BaseRequest lhs, BaseRequest rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            // Both operands are non-null here. Equals is virtual, so the override of the runtime
            // type runs and subclass fields are included.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(BaseRequest lhs, BaseRequest rhs)
        {
            // Defined as the negation of == so the two operators never disagree.
            return !(lhs == rhs);
        }

        /// <summary>
        /// Hashes the full serialized XML text, so the root element name, the header ids and every
        /// element written by SerializeProperties feed the hash. Subclasses reuse this by returning
        /// base.GetHashCode(). Objects that Equals treats as equal produce identical XML and so
        /// equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            StringWriter writer = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(writer);
            
            Serialize(xmlWriter);
            // Close ends the document and flushes the XmlTextWriter before the text is taken from
            // the StringWriter.
            xmlWriter.Close();

            return writer.ToString().GetHashCode();
        }

        /// <summary>
        /// Each header id is taken from the first element of that name anywhere in the text. Then
        /// the subclass reads its body from the same string. XML with no targetId element sets
        /// targetId to -1 rather than leaving MsgId.All.
        /// </summary>
        public override void Deserialize(string sXML)
        {
            clientId = GetElementAsInt(sXML, "clientId");
            requestId = GetElementAsInt(sXML, "requestId");
            targetId = GetElementAsInt(sXML, "targetId");

            DeserializeProperties(sXML);
        }

        /// <summary>
        /// Writes, in order: the XML declaration, the root element named after the runtime type,
        /// the header elements, and then the subclass elements. A null writer makes the call do
        /// nothing.
        /// </summary>
        public override void Serialize(XmlTextWriter xmlWriter)
        {
            if (xmlWriter != null)
            {
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement(null, GetType().Name, m_sSchemaName);
                // Example: clientId 7, requestId 3 and targetId 2 write
                // <clientId>7</clientId><requestId>3</requestId><targetId>2</targetId>. With
                // clientId -1, only the last two appear. requestId is written even when it is -1.
                if (clientId != -1) xmlWriter.WriteElementString("clientId", Convert.ToString(clientId));
                xmlWriter.WriteElementString("requestId", Convert.ToString(requestId));
                xmlWriter.WriteElementString("targetId", Convert.ToString(targetId));
                // Subclass elements come after the header, inside the same root element, so the
                // header is always first in the body.
                SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndDocument();
            }
        }
    };

    /// <summary>
    /// Each supportsXReflection value is paired with supportsXReflectionSpecified, and
    /// isPrimaryApplication follows the same pattern. A value reaches the XML only when its
    /// Specified field is true. Reading sets the Specified field from whether the element was
    /// found.
    /// </summary>
    public class RegisterApplicationRequest : BaseRequest
    {
        public string applicationName;
        /// <summary>
        /// The value and its Specified field are independent public fields. Setting a value without
        /// setting Specified leaves it out of the XML, and after a round trip it reads back as
        /// false.
        /// </summary>
        public bool supportsRegistrationReflection;
        public bool supportsRegistrationReflectionSpecified;
        public bool supportsApplicationReflection;
        public bool supportsApplicationReflectionSpecified;
        public bool supportsNetworkReflection;
        public bool supportsNetworkReflectionSpecified;
        public bool supportsSessionReflection;
        public bool supportsSessionReflectionSpecified;
        public bool supportsFeatureReflection;
        public bool supportsFeatureReflectionSpecified;
        public bool supportsMwiReflection;
        public bool supportsMwiReflectionSpecified;
        public bool supportsVoicemailReflection;
        public bool supportsVoicemailReflectionSpecified;
        public bool supportsConfigurationReflection;
        public bool supportsConfigurationReflectionSpecified;
        public bool supportsPresenceReflection;
        public bool supportsPresenceReflectionSpecified;
        public bool supportsSessionHistoryReflection;
        public bool supportsSessionHistoryReflectionSpecified;
        public bool supportsContactsReflection;
        public bool supportsContactsReflectionSpecified;
        public bool supportsCalendarReflection;
        public bool supportsCalendarReflectionSpecified;
        public bool supportsSearchResultsReflection;
        public bool supportsSearchResultsReflectionSpecified;
        public bool supportsMediaReflection;
        public bool supportsMediaReflectionSpecified;
        public bool supportsAudioReflection;
        public bool supportsAudioReflectionSpecified;
        public bool supportsButtonReflection;
        public bool supportsButtonReflectionSpecified;
        public bool supportsUserInterfaceReflection;
        public bool supportsUserInterfaceReflectionSpecified;
        public bool supportsLoggingReflection;
        public bool supportsLoggingReflectionSpecified;
        public bool supportsVideoDisplayReflection;
        public bool supportsVideoDisplayReflectionSpecified;
        public bool supportsInstantMessageReflection;
        public bool supportsInstantMessageReflectionSpecified;
        public bool supportsAllReflection;
        public bool supportsAllReflectionSpecified;
        public bool isPrimaryApplication;
        public bool isPrimaryApplicationSpecified;

        /// <summary>
        /// Same null handling as the BaseRequest operators. This overload is picked when both
        /// operands are typed as RegisterApplicationRequest, and it still reaches the full field
        /// check through the virtual Equals.
        /// </summary>
        public static bool operator ==(RegisterApplicationRequest lhs, RegisterApplicationRequest rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(RegisterApplicationRequest lhs, RegisterApplicationRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Checks the type, then the header ids through BaseRequest.Equals, then every field in
        /// declaration order, returning at the first difference. The Specified fields are compared
        /// too, so two requests with the same flag value but different Specified settings are
        /// unequal. applicationName uses string ==, which compares contents.
        /// </summary>
        public override bool Equals(object obj)
        {
            // as yields null both for null and for any other type, so either case returns false
            // before the cast below.
            if (obj as RegisterApplicationRequest == null) return false;
            if (!base.Equals(obj)) return false;

            RegisterApplicationRequest right = (RegisterApplicationRequest)obj;

            if (this.applicationName != right.applicationName) return false;
            if (this.supportsRegistrationReflection != right.supportsRegistrationReflection) return false;
            if (this.supportsRegistrationReflectionSpecified != right.supportsRegistrationReflectionSpecified) return false;
            if (this.supportsApplicationReflection != right.supportsApplicationReflection) return false;
            if (this.supportsApplicationReflectionSpecified != right.supportsApplicationReflectionSpecified) return false;
            if (this.supportsNetworkReflection != right.supportsNetworkReflection) return false;
            if (this.supportsNetworkReflectionSpecified != right.supportsNetworkReflectionSpecified) return false;
            if (this.supportsSessionReflection != right.supportsSessionReflection) return false;
            if (this.supportsSessionReflectionSpecified != right.supportsSessionReflectionSpecified) return false;
            if (this.supportsFeatureReflection != right.supportsFeatureReflection) return false;
            if (this.supportsFeatureReflectionSpecified != right.supportsFeatureReflectionSpecified) return false;
            if (this.supportsMwiReflection != right.supportsMwiReflection) return false;
            if (this.supportsMwiReflectionSpecified != right.supportsMwiReflectionSpecified) return false;
            if (this.supportsVoicemailReflection != right.supportsVoicemailReflection) return false;
            if (this.supportsVoicemailReflectionSpecified != right.supportsVoicemailReflectionSpecified) return false;
            if (this.supportsConfigurationReflection != right.supportsConfigurationReflection) return false;
            if (this.supportsConfigurationReflectionSpecified != right.supportsConfigurationReflectionSpecified) return false;
            if (this.supportsPresenceReflection != right.supportsPresenceReflection) return false;
            if (this.supportsPresenceReflectionSpecified != right.supportsPresenceReflectionSpecified) return false;
            if (this.supportsSessionHistoryReflection != right.supportsSessionHistoryReflection) return false;
            if (this.supportsSessionHistoryReflectionSpecified != right.supportsSessionHistoryReflectionSpecified) return false;
            if (this.supportsContactsReflection != right.supportsContactsReflection) return false;
            if (this.supportsContactsReflectionSpecified != right.supportsContactsReflectionSpecified) return false;
            if (this.supportsCalendarReflection != right.supportsCalendarReflection) return false;
            if (this.supportsCalendarReflectionSpecified != right.supportsCalendarReflectionSpecified) return false;
            if (this.supportsSearchResultsReflection != right.supportsSearchResultsReflection) return false;
            if (this.supportsSearchResultsReflectionSpecified != right.supportsSearchResultsReflectionSpecified) return false;
            if (this.supportsMediaReflection != right.supportsMediaReflection) return false;
            if (this.supportsMediaReflectionSpecified != right.supportsMediaReflectionSpecified) return false;
            if (this.supportsAudioReflection != right.supportsAudioReflection) return false;
            if (this.supportsAudioReflectionSpecified != right.supportsAudioReflectionSpecified) return false;
            if (this.supportsButtonReflection != right.supportsButtonReflection) return false;
            if (this.supportsButtonReflectionSpecified != right.supportsButtonReflectionSpecified) return false;
            if (this.supportsUserInterfaceReflection != right.supportsUserInterfaceReflection) return false;
            if (this.supportsUserInterfaceReflectionSpecified != right.supportsUserInterfaceReflectionSpecified) return false;
            if (this.supportsLoggingReflection != right.supportsLoggingReflection) return false;
            if (this.supportsLoggingReflectionSpecified != right.supportsLoggingReflectionSpecified) return false;
            if (this.supportsVideoDisplayReflection != right.supportsVideoDisplayReflection) return false;
            if (this.supportsVideoDisplayReflectionSpecified != right.supportsVideoDisplayReflectionSpecified) return false;
            if (this.supportsInstantMessageReflection != right.supportsInstantMessageReflection) return false;
            if (this.supportsInstantMessageReflectionSpecified != right.supportsInstantMessageReflectionSpecified) return false;
            if (this.supportsAllReflection != right.supportsAllReflection) return false;
            if (this.supportsAllReflectionSpecified != right.supportsAllReflectionSpecified) return false;
            if (this.isPrimaryApplication != right.isPrimaryApplication) return false;
            if (this.isPrimaryApplicationSpecified != right.isPrimaryApplicationSpecified) return false;

            return true;
        }

        /// <summary>
        /// The base hash serializes this object. The virtual SerializeProperties call includes
        /// applicationName and every flag whose Specified field is set.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// applicationName is always written. A null or empty name comes out as the self-closing
        /// &lt;applicationName /&gt;, which GetElement reads back as an empty string, so a null
        /// name returns as "".
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("applicationName", applicationName);
            
            // Example: supportsRegistrationReflection true with its Specified field false writes
            // nothing. Reading that XML back gives false with Specified false.
            if (supportsRegistrationReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsRegistrationReflection", this.supportsRegistrationReflection);
            }
            
            if (supportsApplicationReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsApplicationReflection", this.supportsApplicationReflection);
            }
            
            if (supportsNetworkReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsNetworkReflection", this.supportsNetworkReflection);
            }

            if (supportsSessionReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsSessionReflection", this.supportsSessionReflection);
            }


            if (supportsFeatureReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsFeatureReflection", this.supportsFeatureReflection);
            }

            if (supportsMwiReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsMwiReflection", this.supportsMwiReflection);
            }

            if (supportsVoicemailReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsVoicemailReflection", this.supportsVoicemailReflection);
            }

            if (supportsConfigurationReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsConfigurationReflection", this.supportsConfigurationReflection);
            }

            if (supportsPresenceReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsPresenceReflection", this.supportsPresenceReflection);
            }

            if (supportsSessionHistoryReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsSessionHistoryReflection", this.supportsSessionHistoryReflection);
            }

            if (supportsContactsReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsContactsReflection", this.supportsContactsReflection);
            }

            if (supportsCalendarReflectionSpecified)
            {
                WriteBoolElement(xmlWriter, "supportsCalendarReflection", this.supportsCalendarReflection);
            }

			if (supportsSearchResultsReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsSearchResultsReflection", this.supportsSearchResultsReflection);
			}

			if (supportsMediaReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsMediaReflection", this.supportsMediaReflection);
			}

			if (supportsAudioReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsAudioReflection", this.supportsAudioReflection);
			}

			if (supportsButtonReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsButtonReflection", this.supportsButtonReflection);
			}

			if (supportsUserInterfaceReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsUserInterfaceReflection", this.supportsUserInterfaceReflection);
			}

			if (supportsLoggingReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsLoggingReflection", this.supportsLoggingReflection);
			}

			if (supportsVideoDisplayReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsVideoDisplayReflection", this.supportsVideoDisplayReflection);
			}

			if (supportsInstantMessageReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsInstantMessageReflection", this.supportsInstantMessageReflection);
			}

			if (supportsAllReflectionSpecified)
			{
                WriteBoolElement(xmlWriter, "supportsAllReflection", this.supportsAllReflection);
			}

			// The elements are written in a fixed order. Reading does not depend on that order,
			// because each lookup searches the whole text by name.
			if( this.isPrimaryApplicationSpecified )
			{
				WriteBoolElement( xmlWriter, "isPrimaryApplication", this.isPrimaryApplication );
			}
        }

        /// <summary>
        /// Each GetElementAsBool call resets bFound before searching, so the shared variable always
        /// holds the result of the call just made. Reading it right after each call keeps each
        /// Specified field tied to its own element.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            bool bFound = false;

            // A missing applicationName element sets the field to an empty string, not null.
            applicationName = GetElement(sXML, "applicationName");
            // A present element whose text is not "true" in any letter case, such as "1" or "yes",
            // reads as false but still sets Specified to true. A self-closing element counts as
            // absent and sets Specified to false.
            supportsRegistrationReflection = GetElementAsBool(sXML, "supportsRegistrationReflection", ref bFound);
            this.supportsRegistrationReflectionSpecified = bFound;
            supportsApplicationReflection = GetElementAsBool(sXML, "supportsApplicationReflection", ref bFound);
            this.supportsApplicationReflectionSpecified = bFound;
            supportsNetworkReflection = GetElementAsBool(sXML, "supportsNetworkReflection", ref bFound);
            this.supportsNetworkReflectionSpecified = bFound;
            supportsSessionReflection = GetElementAsBool(sXML, "supportsSessionReflection", ref bFound);
            this.supportsSessionReflectionSpecified = bFound;
            supportsFeatureReflection = GetElementAsBool(sXML, "supportsFeatureReflection", ref bFound);
            this.supportsFeatureReflectionSpecified = bFound;
            supportsMwiReflection = GetElementAsBool(sXML, "supportsMwiReflection", ref bFound);
            this.supportsMwiReflectionSpecified = bFound;
            supportsVoicemailReflection = GetElementAsBool(sXML, "supportsVoicemailReflection", ref bFound);
            this.supportsVoicemailReflectionSpecified = bFound;
            supportsConfigurationReflection = GetElementAsBool(sXML, "supportsConfigurationReflection", ref bFound);
            this.supportsConfigurationReflectionSpecified = bFound;
            supportsPresenceReflection = GetElementAsBool(sXML, "supportsPresenceReflection", ref bFound);
            this.supportsPresenceReflectionSpecified = bFound;
            supportsSessionHistoryReflection = GetElementAsBool(sXML, "supportsSessionHistoryReflection", ref bFound);
            this.supportsSessionHistoryReflectionSpecified = bFound;
            supportsContactsReflection = GetElementAsBool(sXML, "supportsContactsReflection", ref bFound);
            this.supportsContactsReflectionSpecified = bFound;
            supportsCalendarReflection = GetElementAsBool(sXML, "supportsCalendarReflection", ref bFound);
            this.supportsCalendarReflectionSpecified = bFound;
            supportsSearchResultsReflection = GetElementAsBool(sXML, "supportsSearchResultsReflection", ref bFound);
            this.supportsSearchResultsReflectionSpecified = bFound;
            supportsMediaReflection = GetElementAsBool(sXML, "supportsMediaReflection", ref bFound);
            this.supportsMediaReflectionSpecified = bFound;
            supportsAudioReflection = GetElementAsBool(sXML, "supportsAudioReflection", ref bFound);
            this.supportsAudioReflectionSpecified = bFound;
            supportsButtonReflection = GetElementAsBool(sXML, "supportsButtonReflection", ref bFound);
            this.supportsButtonReflectionSpecified = bFound;
            supportsUserInterfaceReflection = GetElementAsBool(sXML, "supportsUserInterfaceReflection", ref bFound);
            this.supportsUserInterfaceReflectionSpecified = bFound;
            supportsLoggingReflection = GetElementAsBool(sXML, "supportsLoggingReflection", ref bFound);
            this.supportsLoggingReflectionSpecified = bFound;
            supportsVideoDisplayReflection = GetElementAsBool(sXML, "supportsVideoDisplayReflection", ref bFound);
            this.supportsVideoDisplayReflectionSpecified = bFound;
            supportsInstantMessageReflection = GetElementAsBool(sXML, "supportsInstantMessageReflection", ref bFound);
            this.supportsInstantMessageReflectionSpecified = bFound;
            supportsAllReflection = GetElementAsBool(sXML, "supportsAllReflection", ref bFound);
            this.supportsAllReflectionSpecified = bFound;
			isPrimaryApplication = GetElementAsBool( sXML, "isPrimaryApplication", ref bFound );
			this.isPrimaryApplicationSpecified = bFound;
        }
    };
}
