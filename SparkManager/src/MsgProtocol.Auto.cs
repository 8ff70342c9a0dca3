/*
 * Defines the message and settings types that a protocol exchanges as XML: requests derive from
 * BaseRequest, responses from BaseResponse, the event from BaseMessage, and the nested settings
 * records from XMLObject. Each type that declares fields writes them as child elements in
 * SerializeProperties and reads them back by tag name from an XML string in DeserializeProperties.
 * Arrays are written as repeated elements, and each entry is handed to its own type's serializer.
 * Value equality works in layers: == handles nulls and then calls Equals, which checks the runtime
 * type and base.Equals before comparing the fields declared here. GetHashCode always defers to the
 * base class.
 */
using System;

namespace SparkManager
{

  /// <summary>
  /// Request with four string fields, all written and read as elements named exactly like the
  /// fields.
  /// </summary>
  public class MobileTelephonyResendSMSLinkRequest : BaseRequest
  {

    public string SMSAddress;
    public string manufacturer;
    public string model;
    public string language;

    /// <summary>
    /// The operands are cast to object so the null tests compare references and do not call this
    /// operator again, which would recurse. Two nulls are equal, one null is unequal, and otherwise
    /// the decision goes to Equals.
    /// </summary>
    public static bool operator ==(MobileTelephonyResendSMSLinkRequest lhs, MobileTelephonyResendSMSLinkRequest rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    /// <summary>
    /// Defined as the negation of ==, so the two operators cannot disagree.
    /// </summary>
    public static bool operator !=(MobileTelephonyResendSMSLinkRequest lhs, MobileTelephonyResendSMSLinkRequest rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        // obj as X gives null when obj is null or of another type. Comparing that to null with the
        // overloaded == takes the both-null branch, so Equals returns false. An instance of a
        // subclass passes this test.
        if (obj as MobileTelephonyResendSMSLinkRequest == (MobileTelephonyResendSMSLinkRequest)null)
            return false;

        // Fields inherited from the base are compared first, and any mismatch there ends the check
        // before the local fields are read.
        if (!(base.Equals(obj)))
            return false;

        MobileTelephonyResendSMSLinkRequest e = (MobileTelephonyResendSMSLinkRequest)obj;

        // String != compares by value, ordinal and case-sensitive, and null equals only null.
        // "abc" and "ABC" therefore make the requests unequal.
        if (SMSAddress != e.SMSAddress)
            return false;
        if (manufacturer != e.manufacturer)
            return false;
        if (model != e.model)
            return false;
        if (language != e.language)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        // Only the base hash is used, so the fields declared here do not affect the hash code.
        // Changing SMSAddress, for example, leaves the hash unchanged.
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        // Element names must match the tag names that DeserializeProperties passes to GetElement,
        // or the value will not survive a round trip.
        xmlWriter.WriteElementString("SMSAddress", this.SMSAddress);
        xmlWriter.WriteElementString("manufacturer", this.manufacturer);
        xmlWriter.WriteElementString("model", this.model);
        xmlWriter.WriteElementString("language", this.language);
    }


    public override void DeserializeProperties(string sXML)
    {
        // Each field is looked up on its own by tag name in the same sXML string, so one lookup
        // does not depend on another.
        this.SMSAddress = GetElement(sXML, "SMSAddress");
        this.manufacturer = GetElement(sXML, "manufacturer");
        this.model = GetElement(sXML, "model");
        this.language = GetElement(sXML, "language");
    }


  }

  /// <summary>
  /// Has no fields of its own, so beyond the type test its equality and XML form come entirely from
  /// BaseResponse; it overrides neither serializer.
  /// </summary>
  public class MobileTelephonyResendSMSLinkResponse : BaseResponse
  {

    public static bool operator ==(MobileTelephonyResendSMSLinkResponse lhs, MobileTelephonyResendSMSLinkResponse rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(MobileTelephonyResendSMSLinkResponse lhs, MobileTelephonyResendSMSLinkResponse rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as MobileTelephonyResendSMSLinkResponse == (MobileTelephonyResendSMSLinkResponse)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        MobileTelephonyResendSMSLinkResponse e = (MobileTelephonyResendSMSLinkResponse)obj;

        // Once the type and the base match, nothing more is compared; e is cast but not read.
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// Request carrying one string, parameter, which is compared, written and read like any other
  /// string field.
  /// </summary>
  public class SetSIPConfigurationListRequest : BaseRequest
  {

    public string parameter;

    public static bool operator ==(SetSIPConfigurationListRequest lhs, SetSIPConfigurationListRequest rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(SetSIPConfigurationListRequest lhs, SetSIPConfigurationListRequest rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as SetSIPConfigurationListRequest == (SetSIPConfigurationListRequest)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        SetSIPConfigurationListRequest e = (SetSIPConfigurationListRequest)obj;

        if (parameter != e.parameter)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("parameter", this.parameter);
    }


    public override void DeserializeProperties(string sXML)
    {
        this.parameter = GetElement(sXML, "parameter");
    }


  }

  /// <summary>
  /// Response with no fields of its own. It keeps the standard null-safe operators and the type
  /// check in Equals, and everything else is left to BaseResponse.
  /// </summary>
  public class SetSIPConfigurationListResponse : BaseResponse
  {

    public static bool operator ==(SetSIPConfigurationListResponse lhs, SetSIPConfigurationListResponse rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(SetSIPConfigurationListResponse lhs, SetSIPConfigurationListResponse rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as SetSIPConfigurationListResponse == (SetSIPConfigurationListResponse)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        SetSIPConfigurationListResponse e = (SetSIPConfigurationListResponse)obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// Request carrying a single string, thumbprint, as both its equality key beyond the base and its
  /// only XML element.
  /// </summary>
  public class VerifyCertRequest : BaseRequest
  {

    public string thumbprint;

    public static bool operator ==(VerifyCertRequest lhs, VerifyCertRequest rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(VerifyCertRequest lhs, VerifyCertRequest rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as VerifyCertRequest == (VerifyCertRequest)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        VerifyCertRequest e = (VerifyCertRequest)obj;

        if (thumbprint != e.thumbprint)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("thumbprint", this.thumbprint);
    }


    public override void DeserializeProperties(string sXML)
    {
        this.thumbprint = GetElement(sXML, "thumbprint");
    }


  }

  /// <summary>
  /// Response that echoes a thumbprint and may carry any number of CertError entries, serialized as
  /// repeated errors elements.
  /// </summary>
  public class VerifyCertResponse : BaseResponse
  {

    public string thumbprint;
    // This element may appear multiple times in a document, so it must be an array.
    public CertError[] errors;

    public static bool operator ==(VerifyCertResponse lhs, VerifyCertResponse rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(VerifyCertResponse lhs, VerifyCertResponse rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as VerifyCertResponse == (VerifyCertResponse)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        VerifyCertResponse e = (VerifyCertResponse)obj;

        if (thumbprint != e.thumbprint)
            return false;
        // Exactly one null array makes the objects unequal. Two null arrays are equal and skip the
        // loop. A null array and an empty array are unequal.
        if ((errors == null) && (e.errors != null) || (errors != null) && (e.errors == null))
            return false;
        else if (errors != null && e.errors != null)
        {
            // Lengths are compared first so that indexing e.errors with i inside the loop stays in
            // range.
            if (!(errors.Length == e.errors.Length))
                return false;
            for (int i = 0; i < errors.Length; i++)
            {
                // Entries are compared by position with CertError's != operator, so the same
                // errors in a different order make the responses unequal.
                if (errors[i] != e.errors[i])
                    return false;
            }
        }
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("thumbprint", this.thumbprint);
        // A null array writes no errors elements at all.
        if (errors != null)
        {
            foreach (CertError errorsEntry in this.errors)
            {
                // Null entries are skipped. An array {a, null, b} is written as two elements and
                // reads back as a two-element array, which no longer equals the original.
                if (errorsEntry == null)
                {
                    continue;
                }
                // Each entry gets its own errors wrapper, and CertError writes its own child
                // elements inside it. The repeated tag is what DeserializeProperties loops over.
                xmlWriter.WriteStartElement(null, "errors", null);
                errorsEntry.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
    }


    public override void DeserializeProperties(string sXML)
    {
        // j is the read position shared by the successive GetElement calls for errors.
        int j;
        string sTmpXml = "";
        System.Collections.ArrayList arrErrors = new System.Collections.ArrayList();
        this.thumbprint = GetElement(sXML, "thumbprint");
        // j starts at zero and is passed by ref. Each call can resume where the previous one
        // stopped, and the loop depends on that to reach the next errors element instead of
        // reading the first again.
        j = 0;
        arrErrors.Clear();
        // Handle case where multiple elements with the same tag name may appear.
        sTmpXml = GetElement(sXML, "errors", ref j);
        // The loop stops at the first empty string. With three errors elements there are three
        // iterations, and the fourth call returns "" and ends the loop.
        while (sTmpXml != "")
        {
            // A new CertError is built for every fragment, so entries never share an instance.
            CertError errorsEntry = new CertError();
            errorsEntry.DeserializeProperties(sTmpXml);
            arrErrors.Add(errorsEntry);
            sTmpXml = GetElement(sXML, "errors", ref j);
        }
        // The array is created only when at least one entry was read. Otherwise errors keeps its
        // current value, which is null on a new object, so deserializing never produces an empty
        // array.
        if (arrErrors.Count > 0)
        {
            this.errors = new CertError[arrErrors.Count];
            // The entries are copied out of the untyped ArrayList with a cast; order is kept, so
            // entry k comes from the k-th errors element.
            for (int j2 = 0; j2 < arrErrors.Count; j2++)
            {
                this.errors[j2] = (CertError)arrErrors[j2];
            }
        }
    }


  }

  /// <summary>
  /// Event message carrying one integer, errorCode, written as text and parsed back as an int.
  /// </summary>
  public class LDAPConnectFailedEvent : BaseMessage
  {

    public int errorCode;

    public static bool operator ==(LDAPConnectFailedEvent lhs, LDAPConnectFailedEvent rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(LDAPConnectFailedEvent lhs, LDAPConnectFailedEvent rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as LDAPConnectFailedEvent == (LDAPConnectFailedEvent)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        LDAPConnectFailedEvent e = (LDAPConnectFailedEvent)obj;

        if (errorCode != e.errorCode)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        // The int is turned into text with Convert.ToString, and DeserializeProperties reads it
        // back with GetElementAsInt.
        xmlWriter.WriteElementString("errorCode", Convert.ToString(this.errorCode));
    }


    public override void DeserializeProperties(string sXML)
    {
        this.errorCode = GetElementAsInt(sXML, "errorCode");
    }


  }

  /// <summary>
  /// A directory server entry: connection address and port, credentials, search root and limits,
  /// three enum-typed options, and two optional values, version and tls, each paired with a
  /// Specified flag that says whether it is present.
  /// </summary>
  public class SearchDirectory : XMLObject
  {

    public int id;
    public string name;
    public string address;
    /// <summary>
    /// These initial values apply only to newly constructed objects. DeserializeProperties
    /// overwrites port, searchTimeout and maxEntriesReturned with whatever GetElementAsInt returns.
    /// </summary>
    public int port = 636;
    public string userName;
    public string userPassword;
    public string searchRoot;
    public int searchTimeout = 100;
    public int maxEntriesReturned = 50;
    public LDAPBindOptions.TYPE bindOption;
    public int version;
    /// <summary>
    /// Decides whether version is written at all, and is set from the lookup when reading.
    /// </summary>
    public bool versionSpecified;
    public DirectoryType.TYPE type;
    public ContactNumberType.TYPE imHandle;
    public bool tls;
    /// <summary>
    /// Plays the same role for tls that versionSpecified plays for version.
    /// </summary>
    public bool tlsSpecified;

    public static bool operator ==(SearchDirectory lhs, SearchDirectory rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals((object)rhs);
    }

    public static bool operator !=(SearchDirectory lhs, SearchDirectory rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as SearchDirectory == (SearchDirectory)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        SearchDirectory e = (SearchDirectory)obj;

        if (id != e.id)
            return false;
        if (name != e.name)
            return false;
        if (address != e.address)
            return false;
        if (port != e.port)
            return false;
        if (userName != e.userName)
            return false;
        if (userPassword != e.userPassword)
            return false;
        if (searchRoot != e.searchRoot)
            return false;
        if (searchTimeout != e.searchTimeout)
            return false;
        if (maxEntriesReturned != e.maxEntriesReturned)
            return false;
        if (bindOption != e.bindOption)
            return false;
        // version is compared even when both versionSpecified flags are false. Two objects that
        // both say version is absent but hold 2 and 3 are still unequal.
        if (version != e.version)
            return false;
        if (versionSpecified != e.versionSpecified)
            return false;
        if (type != e.type)
            return false;
        if (imHandle != e.imHandle)
            return false;
        if (tls != e.tls)
            return false;
        if (tlsSpecified != e.tlsSpecified)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("id", Convert.ToString(this.id));
        xmlWriter.WriteElementString("name", this.name);
        xmlWriter.WriteElementString("address", this.address);
        xmlWriter.WriteElementString("port", Convert.ToString(this.port));
        // userName and userPassword are left out entirely when null. name, address and searchRoot
        // are written without that check.
        if (this.userName != null)
        {
            xmlWriter.WriteElementString("userName", this.userName);
        }
        if (this.userPassword != null)
        {
            xmlWriter.WriteElementString("userPassword", this.userPassword);
        }
        xmlWriter.WriteElementString("searchRoot", this.searchRoot);
        xmlWriter.WriteElementString("searchTimeout", Convert.ToString(this.searchTimeout));
        xmlWriter.WriteElementString("maxEntriesReturned", Convert.ToString(this.maxEntriesReturned));
        // Enum values go out as names through each type's GetNameFromType and come back through
        // GetTypeFromName, so each pair of helpers must map the same names.
        xmlWriter.WriteElementString("bindOption", LDAPBindOptions.GetNameFromType(this.bindOption));
        // When versionSpecified is false no version element is written. An object holding version
        // 3 with the flag false loses the 3 in a round trip.
        if (this.versionSpecified == true)
        {
            xmlWriter.WriteElementString("version", Convert.ToString(this.version));
        }
        xmlWriter.WriteElementString("type", DirectoryType.GetNameFromType(this.type));
        xmlWriter.WriteElementString("imHandle", ContactNumberType.GetNameFromType(this.imHandle));
        if (this.tlsSpecified == true)
        {
            // tls is written through WriteBoolElement, and only when tlsSpecified is set.
            WriteBoolElement(xmlWriter, "tls", this.tls);
        }
    }


    public override void DeserializeProperties(string sXML)
    {
        // A single flag is shared by the version and tls lookups.
        bool specifiedSomething = false;
        this.id = GetElementAsInt(sXML, "id");
        this.name = GetElement(sXML, "name");
        this.address = GetElement(sXML, "address");
        this.port = GetElementAsInt(sXML, "port");
        this.userName = GetElement(sXML, "userName");
        this.userPassword = GetElement(sXML, "userPassword");
        this.searchRoot = GetElement(sXML, "searchRoot");
        this.searchTimeout = GetElementAsInt(sXML, "searchTimeout");
        this.maxEntriesReturned = GetElementAsInt(sXML, "maxEntriesReturned");
        this.bindOption = LDAPBindOptions.GetTypeFromName(GetElement(sXML, "bindOption"));
        // The ref flag from this lookup becomes versionSpecified. It is copied right away, before
        // the tls lookup reuses the same variable.
        this.version = GetElementAsInt(sXML, "version", ref specifiedSomething);
        this.versionSpecified = specifiedSomething;
        this.type = DirectoryType.GetTypeFromName(GetElement(sXML, "type"));
        this.imHandle = ContactNumberType.GetTypeFromName(GetElement(sXML, "imHandle"));
        // The flag is reused here, and its value after this call becomes tlsSpecified.
        this.tls = GetElementAsBool(sXML, "tls", ref specifiedSomething);
        this.tlsSpecified = specifiedSomething;
    }


  }

  /// <summary>
  /// Holds a list of SearchDirectory entries and an integer index, serialized as repeated
  /// searchDirectories elements followed by currentSearchServerIndex.
  /// </summary>
  public class SearchDirectorySettings : XMLObject
  {

    // This element may appear multiple times in a document, so it must be an array.
    public SearchDirectory[] searchDirectories;
    /// <summary>
    /// Nothing in this class ties this value to the array's length; it is compared, written and
    /// read as a plain integer.
    /// </summary>
    public int currentSearchServerIndex;

    public static bool operator ==(SearchDirectorySettings lhs, SearchDirectorySettings rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals((object)rhs);
    }

    public static bool operator !=(SearchDirectorySettings lhs, SearchDirectorySettings rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as SearchDirectorySettings == (SearchDirectorySettings)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        SearchDirectorySettings e = (SearchDirectorySettings)obj;

        // The null rules are the same as for arrays elsewhere: null equals null, null differs from
        // an empty or filled array, and lengths must match.
        if ((searchDirectories == null) && (e.searchDirectories != null) || (searchDirectories != null) && (e.searchDirectories == null))
            return false;
        else if (searchDirectories != null && e.searchDirectories != null)
        {
            if (!(searchDirectories.Length == e.searchDirectories.Length))
                return false;
            for (int i = 0; i < searchDirectories.Length; i++)
            {
                // != here is SearchDirectory's own operator, so each pair is compared field by
                // field through SearchDirectory.Equals, position by position.
                if (searchDirectories[i] != e.searchDirectories[i])
                    return false;
            }
        }
        if (currentSearchServerIndex != e.currentSearchServerIndex)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Array elements are written first and the index last, and null entries are dropped as they
    /// are for CertError arrays.
    /// </summary>
    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        if (searchDirectories != null)
        {
            foreach (SearchDirectory searchDirectoriesEntry in this.searchDirectories)
            {
                if (searchDirectoriesEntry == null)
                {
                    continue;
                }
                // Each directory is wrapped in a searchDirectories element, and SearchDirectory
                // writes its own fields inside it.
                xmlWriter.WriteStartElement(null, "searchDirectories", null);
                searchDirectoriesEntry.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }
        xmlWriter.WriteElementString("currentSearchServerIndex", Convert.ToString(this.currentSearchServerIndex));
    }


    public override void DeserializeProperties(string sXML)
    {
        int i;
        string sTmpXml = "";
        System.Collections.ArrayList arrSearchDirectories = new System.Collections.ArrayList();
        // i is the read position passed by ref so that each GetElement call moves on to the next
        // searchDirectories element. The loop ends when a call returns an empty string.
        i = 0;
        arrSearchDirectories.Clear();
        // Handle case where multiple elements with the same tag name may appear.
        sTmpXml = GetElement(sXML, "searchDirectories", ref i);
        while (sTmpXml != "")
        {
            SearchDirectory searchDirectoriesEntry = new SearchDirectory();
            searchDirectoriesEntry.DeserializeProperties(sTmpXml);
            arrSearchDirectories.Add(searchDirectoriesEntry);
            sTmpXml = GetElement(sXML, "searchDirectories", ref i);
        }
        // With no matching elements, searchDirectories keeps its existing value instead of
        // becoming an empty array.
        if (arrSearchDirectories.Count > 0)
        {
            this.searchDirectories = new SearchDirectory[arrSearchDirectories.Count];
            for (int i2 = 0; i2 < arrSearchDirectories.Count; i2++)
            {
                this.searchDirectories[i2] = (SearchDirectory)arrSearchDirectories[i2];
            }
        }
        // The index is read from the whole sXML after the loop, independent of where the cursor i
        // ended up.
        this.currentSearchServerIndex = GetElementAsInt(sXML, "currentSearchServerIndex");
    }


  }

  /// <summary>
  /// Voice mail settings made of one flag and four optional strings.
  /// </summary>
  public class VoiceMailIntegrationSettings : XMLObject
  {

    public bool enableVoiceMessageIntegration;
    public string voiceMessageType;
    public string voiceMessageNumber;
    public string voiceMessageProgram;
    public string voiceMessageURL;

    public static bool operator ==(VoiceMailIntegrationSettings lhs, VoiceMailIntegrationSettings rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals((object)rhs);
    }

    public static bool operator !=(VoiceMailIntegrationSettings lhs, VoiceMailIntegrationSettings rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as VoiceMailIntegrationSettings == (VoiceMailIntegrationSettings)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        VoiceMailIntegrationSettings e = (VoiceMailIntegrationSettings)obj;

        if (enableVoiceMessageIntegration != e.enableVoiceMessageIntegration)
            return false;
        if (voiceMessageType != e.voiceMessageType)
            return false;
        if (voiceMessageNumber != e.voiceMessageNumber)
            return false;
        if (voiceMessageProgram != e.voiceMessageProgram)
            return false;
        if (voiceMessageURL != e.voiceMessageURL)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        // The flag is always written. Each string is written only when it is not null, so a null
        // string produces no element.
        WriteBoolElement(xmlWriter, "enableVoiceMessageIntegration", this.enableVoiceMessageIntegration);
        if (this.voiceMessageType != null)
        {
            xmlWriter.WriteElementString("voiceMessageType", this.voiceMessageType);
        }
        if (this.voiceMessageNumber != null)
        {
            xmlWriter.WriteElementString("voiceMessageNumber", this.voiceMessageNumber);
        }
        if (this.voiceMessageProgram != null)
        {
            xmlWriter.WriteElementString("voiceMessageProgram", this.voiceMessageProgram);
        }
        if (this.voiceMessageURL != null)
        {
            xmlWriter.WriteElementString("voiceMessageURL", this.voiceMessageURL);
        }
    }


    public override void DeserializeProperties(string sXML)
    {
        // All five values are read unconditionally by tag name, whether or not SerializeProperties
        // wrote them.
        this.enableVoiceMessageIntegration = GetElementAsBool(sXML, "enableVoiceMessageIntegration");
        this.voiceMessageType = GetElement(sXML, "voiceMessageType");
        this.voiceMessageNumber = GetElement(sXML, "voiceMessageNumber");
        this.voiceMessageProgram = GetElement(sXML, "voiceMessageProgram");
        this.voiceMessageURL = GetElement(sXML, "voiceMessageURL");
    }


  }

  /// <summary>
  /// Alert preferences for one alertType: whether to play a sound and which file, and whether to
  /// show a display and for how long.
  /// </summary>
  public class UserAlert : XMLObject
  {

    public string alertType;
    public bool soundAlert;
    public string soundFile;
    public bool displayAlert;
    public int displayTimer;

    public static bool operator ==(UserAlert lhs, UserAlert rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals((object)rhs);
    }

    public static bool operator !=(UserAlert lhs, UserAlert rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as UserAlert == (UserAlert)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        UserAlert e = (UserAlert)obj;

        if (alertType != e.alertType)
            return false;
        if (soundAlert != e.soundAlert)
            return false;
        if (soundFile != e.soundFile)
            return false;
        if (displayAlert != e.displayAlert)
            return false;
        if (displayTimer != e.displayTimer)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        // All five fields are written unconditionally: strings as text, bools through
        // WriteBoolElement, and the int through Convert.ToString.
        xmlWriter.WriteElementString("alertType", this.alertType);
        WriteBoolElement(xmlWriter, "soundAlert", this.soundAlert);
        xmlWriter.WriteElementString("soundFile", this.soundFile);
        WriteBoolElement(xmlWriter, "displayAlert", this.displayAlert);
        xmlWriter.WriteElementString("displayTimer", Convert.ToString(this.displayTimer));
    }


    public override void DeserializeProperties(string sXML)
    {
        this.alertType = GetElement(sXML, "alertType");
        this.soundAlert = GetElementAsBool(sXML, "soundAlert");
        this.soundFile = GetElement(sXML, "soundFile");
        this.displayAlert = GetElementAsBool(sXML, "displayAlert");
        this.displayTimer = GetElementAsInt(sXML, "displayTimer");
    }

  }

  /// <summary>
  /// Login request with three strings, all written unconditionally and compared like the other
  /// string fields.
  /// </summary>
  public class OneXPortalLoginRequest : BaseRequest
  {
    public string username;
    public string password;
    public string URL;

    public static bool operator ==(OneXPortalLoginRequest lhs, OneXPortalLoginRequest rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(OneXPortalLoginRequest lhs, OneXPortalLoginRequest rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as OneXPortalLoginRequest == (OneXPortalLoginRequest)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        OneXPortalLoginRequest e = (OneXPortalLoginRequest)obj;

        if (username != e.username)
            return false;
        if (password != e.password)
            return false;
        if (URL != e.URL)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        xmlWriter.WriteElementString("username", this.username);
        xmlWriter.WriteElementString("password", this.password);
        xmlWriter.WriteElementString("URL", this.URL);
    }


    public override void DeserializeProperties(string sXML)
    {
        this.username = GetElement(sXML, "username");
        this.password = GetElement(sXML, "password");
        this.URL = GetElement(sXML, "URL");
    }

  }

  /// <summary>
  /// Response with no fields of its own, so two instances that pass the type check differ only in
  /// what BaseResponse compares.
  /// </summary>
  public class OneXPortalLoginResponse : BaseResponse
  {

    public static bool operator ==(OneXPortalLoginResponse lhs, OneXPortalLoginResponse rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(OneXPortalLoginResponse lhs, OneXPortalLoginResponse rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as OneXPortalLoginResponse == (OneXPortalLoginResponse)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        OneXPortalLoginResponse e = (OneXPortalLoginResponse)obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// Logout request with no payload; it overrides no serializer and adds nothing to equality beyond
  /// the type check.
  /// </summary>
  public class OneXPortalLogoutRequest : BaseRequest
  {

    public static bool operator ==(OneXPortalLogoutRequest lhs, OneXPortalLogoutRequest rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(OneXPortalLogoutRequest lhs, OneXPortalLogoutRequest rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as OneXPortalLogoutRequest == (OneXPortalLogoutRequest)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        OneXPortalLogoutRequest e = (OneXPortalLogoutRequest)obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// Logout response with no fields of its own, handled entirely by BaseResponse after the type
  /// check.
  /// </summary>
  public class OneXPortalLogoutResponse : BaseResponse
  {

    public static bool operator ==(OneXPortalLogoutResponse lhs, OneXPortalLogoutResponse rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(OneXPortalLogoutResponse lhs, OneXPortalLogoutResponse rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as OneXPortalLogoutResponse == (OneXPortalLogoutResponse)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        OneXPortalLogoutResponse e = (OneXPortalLogoutResponse)obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// List request with no fields of its own; only its runtime type and base state matter for
  /// equality.
  /// </summary>
  public class GetOneXPortalListsRequest : BaseRequest
  {

    public static bool operator ==(GetOneXPortalListsRequest lhs, GetOneXPortalListsRequest rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(GetOneXPortalListsRequest lhs, GetOneXPortalListsRequest rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as GetOneXPortalListsRequest == (GetOneXPortalListsRequest)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        GetOneXPortalListsRequest e = (GetOneXPortalListsRequest)obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// List response with no fields of its own; it adds equality operators but nothing to serialize.
  /// </summary>
  public class GetOneXPortalListsResponse : BaseResponse
  {

    public static bool operator ==(GetOneXPortalListsResponse lhs, GetOneXPortalListsResponse rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals(rhs);
    }

    public static bool operator !=(GetOneXPortalListsResponse lhs, GetOneXPortalListsResponse rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as GetOneXPortalListsResponse == (GetOneXPortalListsResponse)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        GetOneXPortalListsResponse e = (GetOneXPortalListsResponse)obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

  }

  /// <summary>
  /// An address record whose fields are all strings, including id and rowVersion. They are compared
  /// and written as text, with no numeric conversion.
  /// </summary>
  public class UserAddress : XMLObject
  {
    public string id;
    public string rowVersion;
    public string addressString;
    public string qualifier;
    public string type;
    public string label;
    public string description;

    public static bool operator ==(UserAddress lhs, UserAddress rhs)
    {
        if ((object)lhs == null && (object)rhs == null)
        {
            return true;
        }
        else if ((object)lhs == null || (object)rhs == null)
        {
            return false;
        }
        else
            return lhs.Equals((object)rhs);
    }

    public static bool operator !=(UserAddress lhs, UserAddress rhs)
    {
        return (!(lhs == rhs));
    }

    public override bool Equals(object obj)
    {
        if (obj as UserAddress == (UserAddress)null)
            return false;

        if (!(base.Equals(obj)))
            return false;

        UserAddress e = (UserAddress)obj;

        // Because id is a string, "1" and "01" are unequal here even though they would parse to
        // the same number.
        if (id != e.id)
            return false;
        if (rowVersion != e.rowVersion)
            return false;
        if (addressString != e.addressString)
            return false;
        if (qualifier != e.qualifier)
            return false;
        if (type != e.type)
            return false;
        if (label != e.label)
            return false;
        if (description != e.description)
            return false;
        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
    {
        // Every field is written unconditionally, in declaration order.
        xmlWriter.WriteElementString("id", this.id);
        xmlWriter.WriteElementString("rowVersion", this.rowVersion);
        xmlWriter.WriteElementString("addressString", this.addressString);
        xmlWriter.WriteElementString("qualifier", this.qualifier);
        xmlWriter.WriteElementString("type", this.type);
        xmlWriter.WriteElementString("label", this.label);
        xmlWriter.WriteElementString("description", this.description);
    }


    public override void DeserializeProperties(string sXML)
    {
        this.id = GetElement(sXML, "id");
        this.rowVersion = GetElement(sXML, "rowVersion");
        this.addressString = GetElement(sXML, "addressString");
        this.qualifier = GetElement(sXML, "qualifier");
        this.type = GetElement(sXML, "type");
        this.label = GetElement(sXML, "label");
        this.description = GetElement(sXML, "description");
    }

  }

}
