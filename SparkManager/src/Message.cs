/*
 * Defines request, response and event message classes that are exchanged as XML, each adding its
 * own fields on top of BaseRequest, BaseResponse or BaseMessage. Every class supplies == and !=
 * operators that treat two nulls as equal and otherwise defer to Equals. Equals first rejects
 * arguments of another type, then asks the base class, and then compares the fields declared in
 * that class. Classes with fields write them in SerializeProperties through an XmlTextWriter and
 * read them back in DeserializeProperties, using the inherited GetElement helpers to pull named
 * elements out of an XML string. Nested settings, config data and list items serialize themselves
 * inside a wrapping element that the owning message opens and closes. Every GetHashCode returns
 * the base hash, so only base state affects hashing.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
  /******** commands ********/
  public class SetIMSettingsResponse : BaseResponse
  {
    /// <summary>
    /// Casting both operands to object makes these plain reference null checks. Writing lhs == null
    /// directly would call this same operator again and recurse without end. Two nulls are equal,
    /// exactly one null is unequal, and otherwise Equals decides.
    /// </summary>
    public static bool operator == (SetIMSettingsResponse lhs, SetIMSettingsResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    /// <summary>
    /// Defined as the negation of ==, so the two operators always agree, including for null
    /// operands.
    /// </summary>
    public static bool operator != (SetIMSettingsResponse lhs, SetIMSettingsResponse rhs)
    {
      return !(lhs == rhs);
    }


    /// <summary>
    /// The as cast yields null for any argument that is not a SetIMSettingsResponse or a subclass
    /// of it. The following rhs == null goes through the null-safe operator above. With no fields
    /// of its own, equality reduces to base.Equals, which receives the original obj.
    /// </summary>
    public override bool Equals(object obj)
    {
      SetIMSettingsResponse rhs;

      rhs = (obj as SetIMSettingsResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    /// <summary>
    /// Returns the base hash only. This matches Equals, because this class compares nothing beyond
    /// the base.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
  /******** commands ********/
  public class GetIMSettingsRequest : BaseRequest
  {
    /// <summary>
    /// Same null handling as the other message classes: the object casts keep the null checks from
    /// re-entering this operator.
    /// </summary>
    public static bool operator == (GetIMSettingsRequest lhs, GetIMSettingsRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (GetIMSettingsRequest lhs, GetIMSettingsRequest rhs)
    {
      return !(lhs == rhs);
    }


    /// <summary>
    /// The request carries no fields of its own, so two requests are equal exactly when the type
    /// check passes and base.Equals agrees.
    /// </summary>
    public override bool Equals(object obj)
    {
      GetIMSettingsRequest rhs;

      rhs = (obj as GetIMSettingsRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }


  public class GetIMSettingsResponse : BaseResponse
  {
    /// <summary>
    /// Settings payload. When it is null, SerializeProperties writes no data element at all.
    /// </summary>
    public IMSettings data;


    public static bool operator == (GetIMSettingsResponse lhs, GetIMSettingsResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (GetIMSettingsResponse lhs, GetIMSettingsResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      GetIMSettingsResponse rhs;

      rhs = (obj as GetIMSettingsResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // data is compared with whatever != operator IMSettings resolves to: a user-defined one if
      // IMSettings declares it, otherwise reference comparison. In the latter case, two responses
      // holding separate but identical settings objects are unequal.
      if (this.data != rhs.data)
        return false;

      else
        return true;
    }


    /// <summary>
    /// The hash ignores data, so responses that differ only in their settings hash alike. Equal
    /// objects still get equal hashes as long as base.GetHashCode agrees with base.Equals.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // The wrapping data element is written only when settings exist, and the settings write
      // their own children inside it. The start and end calls must stay paired around that nested
      // call, or later elements would land inside data.
      if (this.data != null)
      {
        xmlWriter.WriteStartElement(null, "data", null);
        data.SerializeProperties(xmlWriter);
        xmlWriter.WriteEndElement();
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      string tempXML;

      // The text GetElement extracts for data is handed to IMSettings to parse. An empty result is
      // treated as no payload, and then data keeps whatever value it had before this call rather
      // than being reset to null.
      tempXML = GetElement(sXML, "data");
      if(tempXML != "")
      { 
        // A new IMSettings is created on each read, so a settings object from an earlier read that
        // is held elsewhere is not changed.
        this.data = new IMSettings();
        this.data.DeserializeProperties(tempXML);
      }
    }
  }
  /******** events ********/
  public class ConfigurationUpdatedEvent : BaseMessage
  {
    public string type;
    public int param;
    /// <summary>
    /// Same null-safe pattern as above: reference checks on object casts first, then Equals.
    /// </summary>
    public static bool operator == (ConfigurationUpdatedEvent lhs, ConfigurationUpdatedEvent rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (ConfigurationUpdatedEvent lhs, ConfigurationUpdatedEvent rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      ConfigurationUpdatedEvent rhs;

      rhs = (obj as ConfigurationUpdatedEvent);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Fields are compared in declaration order and the first difference returns false. type uses
      // string's value comparison and param plain integer comparison.
      if (this.type != rhs.type)
        return false;

      else if (this.param != rhs.param)
        return false;

      else
        return true;
    }


    /// <summary>
    /// Only base state is hashed, so events differing only in type or param share a hash code.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Both elements are written every time. param goes out as the text from Convert.ToString and
      // comes back through GetElementAsInt, so the two sides must keep agreeing on that format.
      xmlWriter.WriteElementString("type", this.type);
      xmlWriter.WriteElementString("param", Convert.ToString(this.param));
    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      // Both fields are overwritten on every call, whatever GetElement and GetElementAsInt return
      // for the names type and param.
      this.type = GetElement(sXML, "type");
      this.param = GetElementAsInt(sXML, "param");
    }

  }
  /******** commands ********/
  public class RemoteDataDownloadRequest : BaseRequest
  {
    /// <summary>
    /// Zero or more type names. Equals treats a null array and an empty array as different.
    /// </summary>
    public string[] type;
    public static bool operator == (RemoteDataDownloadRequest lhs, RemoteDataDownloadRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (RemoteDataDownloadRequest lhs, RemoteDataDownloadRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      RemoteDataDownloadRequest rhs;
      int i;

      rhs = (obj as RemoteDataDownloadRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Equal only when both arrays are null, or both are non-null with the same length and the
      // same string at each index. Order matters, so an array holding a then b is unequal to one
      // holding b then a.
      if (this.type == null && rhs.type != null || this.type != null && rhs.type == null)
      {
        return false;
      }
      else if (this.type != null && rhs.type != null)
      {
        if (this.type.Length != rhs.type.Length)
          return false;
        for (i = 0; i < this.type.Length; i++)
        {
          if (this.type[i] != rhs.type[i])
            return false;
        }
      }

      return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Each entry becomes its own type element directly under the message, with no wrapper. An
      // array holding x and y is written as two sibling type elements in array order, and a null
      // array writes nothing.
      if (this.type != null)
      {
        foreach (string item in this.type)
        { 
          xmlWriter.WriteElementString("type", item);
        }
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      int index;
      string tag;
      ArrayList al = new ArrayList();
      string value;
      string[] newArray;
      string[] array = null;
      int i;

      // GetElement takes index by reference, and the loop relies on it moving past each match, so
      // starting at 0 collects the type elements in document order. With two elements holding x
      // and y, the loop body runs twice and the third call returns an empty string, which ends it.
      index = 0;
      al.Clear();
      tag = GetElement(sXML, "type", ref index);
      while (tag != "")
      {
        value = tag;
        al.Add(value);
        tag = GetElement(sXML, "type", ref index);
      }
      // The array is built only when at least one entry was found. A message without type elements
      // therefore leaves this.type unchanged instead of setting it to an empty array.
      if (al.Count > 0)
      {
        newArray = new string[al.Count];
        array = newArray;
        for (i = 0; i < al.Count; i++)
          array[i] = (string) al[i];
        this.type = array;
      }
    }

  }
  /******** commands ********/
  public class RemoteDataDownloadResponse : BaseResponse
  {
    /// <summary>
    /// Null-safe equality as in the other classes: reference checks on object casts, then Equals.
    /// </summary>
    public static bool operator == (RemoteDataDownloadResponse lhs, RemoteDataDownloadResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (RemoteDataDownloadResponse lhs, RemoteDataDownloadResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      RemoteDataDownloadResponse rhs;

      // No fields of its own, so equality is the type check plus base.Equals.
      rhs = (obj as RemoteDataDownloadResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
  /******** events ********/
  public class RemoteDataDownloadStartedEvent : BaseMessage
  {
    /// <summary>
    /// Name carried by the event, written and read as a single type element.
    /// </summary>
    public string type;
    public static bool operator == (RemoteDataDownloadStartedEvent lhs, RemoteDataDownloadStartedEvent rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (RemoteDataDownloadStartedEvent lhs, RemoteDataDownloadStartedEvent rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      RemoteDataDownloadStartedEvent rhs;

      rhs = (obj as RemoteDataDownloadStartedEvent);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // type is compared by string value, so two null types count as equal.
      if (this.type != rhs.type)
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Written unconditionally, unlike the optional elements of DhcpDiscoveryRequest.
      xmlWriter.WriteElementString("type", this.type);
    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      this.type = GetElement(sXML, "type");
    }

  }
  /******** events ********/
  public class RemoteDataDownloadEndedEvent : BaseMessage
  {
    /// <summary>
    /// The three fields are written, read and compared together; statusCode is an integer, type and
    /// reason are free text.
    /// </summary>
    public string type;
    public int statusCode;
    public string reason;
    public static bool operator == (RemoteDataDownloadEndedEvent lhs, RemoteDataDownloadEndedEvent rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (RemoteDataDownloadEndedEvent lhs, RemoteDataDownloadEndedEvent rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      RemoteDataDownloadEndedEvent rhs;

      rhs = (obj as RemoteDataDownloadEndedEvent);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // All three fields must match. The first mismatch in the order type, statusCode, reason
      // returns false.
      if (this.type != rhs.type)
        return false;

      else if (this.statusCode != rhs.statusCode)
        return false;

      else if (this.reason != rhs.reason)
        return false;

      else
        return true;
    }


    /// <summary>
    /// Hash uses base state only, so events that differ only in type, statusCode or reason collide.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // The elements are always written in this fixed order. statusCode is converted to text here
      // and parsed back by GetElementAsInt in DeserializeProperties.
      xmlWriter.WriteElementString("type", this.type);
      xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
      xmlWriter.WriteElementString("reason", this.reason);
    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      // Every field is overwritten from sXML on each call, with no check for missing elements.
      this.type = GetElement(sXML, "type");
      this.statusCode = GetElementAsInt(sXML, "statusCode");
      this.reason = GetElement(sXML, "reason");
    }

  }
  /******** commands ********/
  public class GetSoftphoneSettingsRequest : BaseRequest
  {
    /// <summary>
    /// Null-safe equality: the object casts avoid recursing into this operator.
    /// </summary>
    public static bool operator == (GetSoftphoneSettingsRequest lhs, GetSoftphoneSettingsRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (GetSoftphoneSettingsRequest lhs, GetSoftphoneSettingsRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      GetSoftphoneSettingsRequest rhs;

      // A request carries no fields, so equality is decided by the type check and base.Equals.
      rhs = (obj as GetSoftphoneSettingsRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }


  public class GetSoftphoneSettingsResponse : BaseResponse
  {
    /// <summary>
    /// Settings payload, handled like the IMSettings data of GetIMSettingsResponse: optional on
    /// write, left untouched on read when absent.
    /// </summary>
    public SoftphoneSettings data;


    public static bool operator == (GetSoftphoneSettingsResponse lhs, GetSoftphoneSettingsResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (GetSoftphoneSettingsResponse lhs, GetSoftphoneSettingsResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      GetSoftphoneSettingsResponse rhs;

      rhs = (obj as GetSoftphoneSettingsResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Compared with the != operator SoftphoneSettings resolves to; without a user-defined one
      // this is reference comparison.
      if (this.data != rhs.data)
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // The data wrapper is opened only when settings exist, and SoftphoneSettings writes its own
      // children between the start and end calls.
      if (this.data != null)
      {
        xmlWriter.WriteStartElement(null, "data", null);
        data.SerializeProperties(xmlWriter);
        xmlWriter.WriteEndElement();
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      string tempXML;

      // An empty result for data means no payload; the existing value of this.data is then kept.
      tempXML = GetElement(sXML, "data");
      if(tempXML != "")
      { 
        // A new SoftphoneSettings instance is filled from the extracted text on each read.
        this.data = new SoftphoneSettings();
        this.data.DeserializeProperties(tempXML);
      }
    }
  }
  /******** commands ********/
  public class GetNetworkAdapterListRequest : BaseRequest
  {
    /// <summary>
    /// Null-safe equality, same pattern as the other message classes.
    /// </summary>
    public static bool operator == (GetNetworkAdapterListRequest lhs, GetNetworkAdapterListRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (GetNetworkAdapterListRequest lhs, GetNetworkAdapterListRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      GetNetworkAdapterListRequest rhs;

      // No fields of its own: the type check and base.Equals decide.
      rhs = (obj as GetNetworkAdapterListRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
  /******** commands ********/
  public class GetNetworkAdapterListResponse : BaseResponse
  {
    /// <summary>
    /// Adapter names in the order they appear in the XML. A null array and an empty array are
    /// distinct to Equals.
    /// </summary>
    public string[] adapters;
    public static bool operator == (GetNetworkAdapterListResponse lhs, GetNetworkAdapterListResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (GetNetworkAdapterListResponse lhs, GetNetworkAdapterListResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      GetNetworkAdapterListResponse rhs;
      int i;

      rhs = (obj as GetNetworkAdapterListResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Equal only when both lists are null, or both have the same length and the same name at
      // every index.
      if (this.adapters == null && rhs.adapters != null || this.adapters != null && rhs.adapters == null)
      {
        return false;
      }
      else if (this.adapters != null && rhs.adapters != null)
      {
        if (this.adapters.Length != rhs.adapters.Length)
          return false;
        for (i = 0; i < this.adapters.Length; i++)
        {
          if (this.adapters[i] != rhs.adapters[i])
            return false;
        }
      }

      return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Unlike the type list of RemoteDataDownloadRequest, names are nested under one adapters
      // element. Names a and b produce an adapters element containing two adapter elements. An
      // empty array still writes an empty adapters element, while a null array writes nothing.
      if (this.adapters != null)
      {
        xmlWriter.WriteStartElement(null, "adapters", null);
        foreach (string item in this.adapters)
        { 
          xmlWriter.WriteElementString("adapter", item);
        }
        xmlWriter.WriteEndElement();
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      int index;
      string tag;
      ArrayList al = new ArrayList();
      string adapter;
      string[] newArray;
      string[] array = null;
      string adaptersXML;
      int i;

      index = 0;
      al.Clear();
      // The adapters block is extracted first and the adapter scan runs inside it, so index counts
      // positions within adaptersXML, not within sXML.
      adaptersXML = GetElement(sXML, "adapters");
      // Each call resumes from index, which GetElement updates through ref. The loop stops at the
      // first empty result.
      tag = GetElement(adaptersXML, "adapter", ref index);
      while (tag != "")
      {
        adapter = tag;
        al.Add(adapter);
        tag = GetElement(adaptersXML, "adapter", ref index);
      }
      // No adapter elements means the array is not built and this.adapters keeps its previous
      // value.
      if (al.Count > 0)
      {
        newArray = new string[al.Count];
        array = newArray;
        for (i = 0; i < al.Count; i++)
          array[i] = (string) al[i];
        this.adapters = array;
      }
    }
  }
  /******** commands ********/
  public class DhcpDiscoveryRequest : BaseRequest
  {
    public string server;
    public string serverDirectory;
    public string serverFile;
    public int group;
    /// <summary>
    /// Marks whether group carries a value. An int has no null to signal absence, so
    /// SerializeProperties writes group only when this flag is true.
    /// </summary>
    public bool groupSpecified;
    public string oneXCModel;
    public static bool operator == (DhcpDiscoveryRequest lhs, DhcpDiscoveryRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (DhcpDiscoveryRequest lhs, DhcpDiscoveryRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      DhcpDiscoveryRequest rhs;

      rhs = (obj as DhcpDiscoveryRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Every field is compared, including group even when groupSpecified is false on both sides.
      // Two requests with no group but different leftover group values are therefore unequal.
      if (this.server != rhs.server)
        return false;

      else if (this.serverDirectory != rhs.serverDirectory)
        return false;

      else if (this.serverFile != rhs.serverFile)
        return false;

      else if (this.group != rhs.group)
        return false;

      else if (this.groupSpecified != rhs.groupSpecified)
        return false;

      else if (this.oneXCModel != rhs.oneXCModel)
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Each string element is written only when non-null, so unset values are left out of the XML
      // rather than appearing as empty elements.
      if (this.server != null)
      {
        xmlWriter.WriteElementString("server", this.server);
      }
      if (this.serverDirectory != null)
      {
        xmlWriter.WriteElementString("serverDirectory", this.serverDirectory);
      }
      if (this.serverFile != null)
      {
        xmlWriter.WriteElementString("serverFile", this.serverFile);
      }
      // group is gated on groupSpecified instead of a null check. A group of 0 with the flag set
      // is still written, as the text 0.
      if (this.groupSpecified)
      {
        xmlWriter.WriteElementString("group", Convert.ToString(this.group));
      }
      if (this.oneXCModel != null)
      {
        xmlWriter.WriteElementString("oneXCModel", this.oneXCModel);
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      bool success = false;

      // The strings are assigned unconditionally, so each takes whatever GetElement returns for
      // its name, even when the element was omitted on the writing side.
      this.server = GetElement(sXML, "server");
      this.serverDirectory = GetElement(sXML, "serverDirectory");
      this.serverFile = GetElement(sXML, "serverFile");
      // GetElementAsInt reports through success whether group was read, and that flag becomes
      // groupSpecified. Serialize and deserialize thus share the same rule for an optional group.
      this.group = GetElementAsInt(sXML, "group", ref success);
      this.groupSpecified = success;
      this.oneXCModel = GetElement(sXML, "oneXCModel");
    }
  }
  /******** commands ********/
  public class DhcpDiscoveryResponse : BaseResponse
  {
    /// <summary>
    /// Zero or more parameter entries, each written as its own data element.
    /// </summary>
    public Parameter[] data;
    /// <summary>
    /// Zero or more failure entries, each written as its own failureInfo element after all data
    /// elements.
    /// </summary>
    public FailureInformation[] failureInfo;
    public static bool operator == (DhcpDiscoveryResponse lhs, DhcpDiscoveryResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (DhcpDiscoveryResponse lhs, DhcpDiscoveryResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      DhcpDiscoveryResponse rhs;
      int i;

      rhs = (obj as DhcpDiscoveryResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Both lists are checked the same way: either both null, or both the same length with items
      // equal under the != operator of Parameter or FailureInformation at each index.
      if (this.data == null && rhs.data != null || this.data != null && rhs.data == null)
      {
        return false;
      }
      else if (this.data != null && rhs.data != null)
      {
        if (this.data.Length != rhs.data.Length)
          return false;
        for (i = 0; i < this.data.Length; i++)
        {
          if (this.data[i] != rhs.data[i])
            return false;
        }
      }
      // Reached only when the data lists matched; the failure list then gets the same null, length
      // and item checks.
      if (this.failureInfo == null && rhs.failureInfo != null || this.failureInfo != null && rhs.failureInfo == null)
      {
        return false;
      }
      else if (this.failureInfo != null && rhs.failureInfo != null)
      {
        if (this.failureInfo.Length != rhs.failureInfo.Length)
          return false;
        for (i = 0; i < this.failureInfo.Length; i++)
        {
          if (this.failureInfo[i] != rhs.failureInfo[i])
            return false;
        }
      }

      return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Null entries are skipped. A data array of p1, null, p2 is written as two data elements and
      // reads back as a two-entry array.
      if (this.data != null)
      {
        foreach (Parameter item in this.data)
        { 
          if (item == null)
            continue;
          // The wrapper element is opened here so each Parameter writes its own children inside
          // one data element.
          xmlWriter.WriteStartElement(null, "data", null);
          item.SerializeProperties(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }
      if (this.failureInfo != null)
      {
        foreach (FailureInformation item in this.failureInfo)
        { 
          if (item == null)
            continue;
          xmlWriter.WriteStartElement(null, "failureInfo", null);
          item.SerializeProperties(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      int index;
      string tag;
      ArrayList al = new ArrayList();
      Parameter parameter;
      Parameter[] newData;
      Parameter[] array = null;
      int i;
      FailureInformation failure;
      FailureInformation[] newFailureInfo;
      FailureInformation[] failureArray = null;
      int j;

      // Both lists are parsed with the same ArrayList and index, so each scan resets index to 0
      // and clears the list first. Without that, the failureInfo scan would start where the data
      // scan stopped and would carry its parameters along.
      index = 0;
      al.Clear();
      tag = GetElement(sXML, "data", ref index);
      while (tag != "")
      {
        // Each data element gets its own Parameter, filled from that element's text.
        parameter = new Parameter();
        parameter.DeserializeProperties(tag);
        al.Add(parameter);
        tag = GetElement(sXML, "data", ref index);
      }
      // this.data is replaced only when at least one data element was found; otherwise it keeps
      // its old value.
      if (al.Count > 0)
      {
        newData = new Parameter[al.Count];
        array = newData;
        for (i = 0; i < al.Count; i++)
          array[i] = (Parameter) al[i];
        this.data = array;
      }
      // The reset described above, before the second scan over sXML.
      index = 0;
      al.Clear();
      tag = GetElement(sXML, "failureInfo", ref index);
      while (tag != "")
      {
        failure = new FailureInformation();
        failure.DeserializeProperties(tag);
        al.Add(failure);
        tag = GetElement(sXML, "failureInfo", ref index);
      }
      // As with data, failureInfo is replaced only when at least one element was found.
      if (al.Count > 0)
      {
        newFailureInfo = new FailureInformation[al.Count];
        failureArray = newFailureInfo;
        for (j = 0; j < al.Count; j++)
          failureArray[j] = (FailureInformation) al[j];
        this.failureInfo = failureArray;
      }
    }
  }
  /******** commands ********/
  public class DhcpExtendedRebindRequest : BaseRequest
  {
    /// <summary>
    /// Null-safe equality, same pattern as the other message classes.
    /// </summary>
    public static bool operator == (DhcpExtendedRebindRequest lhs, DhcpExtendedRebindRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (DhcpExtendedRebindRequest lhs, DhcpExtendedRebindRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      DhcpExtendedRebindRequest rhs;

      // No fields of its own: the type check and base.Equals decide.
      rhs = (obj as DhcpExtendedRebindRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
  /******** events ********/
  public class DhcpDiscoveryResultEvent : BaseMessage
  {
    public int statusCode;
    public ConfigData data;
    /// <summary>
    /// Starts false for new events and is overwritten by DeserializeProperties.
    /// </summary>
    public bool reuse = false;

    public static bool operator == (DhcpDiscoveryResultEvent lhs, DhcpDiscoveryResultEvent rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (DhcpDiscoveryResultEvent lhs, DhcpDiscoveryResultEvent rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      DhcpDiscoveryResultEvent rhs;

      rhs = (obj as DhcpDiscoveryResultEvent);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // statusCode, then data, then reuse are compared. data uses whatever != operator ConfigData
      // resolves to.
      if (this.statusCode != rhs.statusCode)
        return false;

      else if (this.data != rhs.data)
        return false;

      else if (this.reuse != rhs.reuse)
        return false;

      else
        return true;
    }


    /// <summary>
    /// Hash uses base state only, ignoring statusCode, data and reuse.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // statusCode and reuse are always written, while the data wrapper appears only when data is
      // non-null. The elements come out in the order statusCode, data, reuse.
      xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
      if (this.data != null)
      {
        xmlWriter.WriteStartElement(null, "data", null);
        data.SerializeProperties(xmlWriter);
        xmlWriter.WriteEndElement();
      }

      // Written through the inherited WriteBoolElement, matching GetElementAsBool on the read
      // side.
      WriteBoolElement(xmlWriter, "reuse", this.reuse);
    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      string tempXML;

      // statusCode and reuse are overwritten on every read, but data is replaced only when a data
      // element is found.
      this.statusCode = GetElementAsInt(sXML, "statusCode");
      tempXML = GetElement(sXML, "data");
      if(tempXML != "")
      { 
        // A fresh ConfigData is filled from the extracted text so no earlier instance is changed.
        this.data = new ConfigData();
        this.data.DeserializeProperties(tempXML);
      }
      this.reuse = GetElementAsBool(sXML, "reuse");
    }

  }
  /******** commands ********/
  public class LLDPStartRequest : BaseRequest
  {
    /// <summary>
    /// Null-safe equality: the object casts keep the null checks from calling this operator again.
    /// </summary>
    public static bool operator == (LLDPStartRequest lhs, LLDPStartRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (LLDPStartRequest lhs, LLDPStartRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      LLDPStartRequest rhs;

      // No fields of its own, so equality is the type check and base.Equals.
      rhs = (obj as LLDPStartRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }


  public class LLDPStartResponse : BaseResponse
  {
    /// <summary>
    /// Same null-safe operator pattern as the request class above.
    /// </summary>
    public static bool operator == (LLDPStartResponse lhs, LLDPStartResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (LLDPStartResponse lhs, LLDPStartResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      LLDPStartResponse rhs;

      // No fields of its own: the type check and base.Equals decide.
      rhs = (obj as LLDPStartResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
  /******** events ********/
  public class LLDPEvent : BaseMessage
  {
    /// <summary>
    /// eventType and statusCode are integers sent as text. data holds optional configuration
    /// carried with the event.
    /// </summary>
    public int eventType;
    public int statusCode;
    public ConfigData data;
    public static bool operator == (LLDPEvent lhs, LLDPEvent rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (LLDPEvent lhs, LLDPEvent rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      LLDPEvent rhs;

      rhs = (obj as LLDPEvent);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // eventType, statusCode and data must all match. data is compared by ConfigData's !=
      // operator.
      if (this.eventType != rhs.eventType)
        return false;

      else if (this.statusCode != rhs.statusCode)
        return false;

      else if (this.data != rhs.data)
        return false;

      else
        return true;
    }


    /// <summary>
    /// Hash ignores the three event fields and uses base state only.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Both integers are always written. data is nested inside its own element only when present,
      // after the two integers.
      xmlWriter.WriteElementString("eventType", Convert.ToString(this.eventType));
      xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
      if (this.data != null)
      {
        xmlWriter.WriteStartElement(null, "data", null);
        data.SerializeProperties(xmlWriter);
        xmlWriter.WriteEndElement();
      }

    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      string tempXML;

      // The integers are overwritten on each read. data keeps its previous value when no data
      // element is found.
      this.eventType = GetElementAsInt(sXML, "eventType");
      this.statusCode = GetElementAsInt(sXML, "statusCode");
      tempXML = GetElement(sXML, "data");
      if(tempXML != "")
      { 
        this.data = new ConfigData();
        this.data.DeserializeProperties(tempXML);
      }
    }

  }
  /******** commands ********/
  public class SetPermissionLevelRequest : BaseRequest
  {
    /// <summary>
    /// Both values are sent as plain element text, written and read as strings without further
    /// processing here.
    /// </summary>
    public string accessLevel;
    public string password;
    public static bool operator == (SetPermissionLevelRequest lhs, SetPermissionLevelRequest rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (SetPermissionLevelRequest lhs, SetPermissionLevelRequest rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      SetPermissionLevelRequest rhs;

      rhs = (obj as SetPermissionLevelRequest);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      // Both strings are compared by value. A null and an empty string count as different.
      if (this.accessLevel != rhs.accessLevel)
        return false;

      else if (this.password != rhs.password)
        return false;

      else
        return true;
    }


    public override int GetHashCode()
    {
      return base.GetHashCode();
    }


    /************* serialize **********/
    public override void SerializeProperties(XmlTextWriter xmlWriter)
    {
      // Both elements are always written in this order.
      xmlWriter.WriteElementString("accessLevel", this.accessLevel);
      xmlWriter.WriteElementString("password", this.password);
    }


    /*********** deserialize **********/
    public override void DeserializeProperties(string sXML)
    {
      // Each field takes whatever GetElement returns for its name.
      this.accessLevel = GetElement(sXML, "accessLevel");
      this.password = GetElement(sXML, "password");
    }
  }
  /******** commands ********/
  public class SetPermissionLevelResponse : BaseResponse
  {
    /// <summary>
    /// Null-safe equality, same pattern as the other message classes.
    /// </summary>
    public static bool operator == (SetPermissionLevelResponse lhs, SetPermissionLevelResponse rhs)
    {
      if (((object) lhs == null) && ((object) rhs == null))
        return true;
      else if (((object) lhs == null) || ((object) rhs == null))
        return false;
      else
        return lhs.Equals(rhs);
    }


    public static bool operator != (SetPermissionLevelResponse lhs, SetPermissionLevelResponse rhs)
    {
      return !(lhs == rhs);
    }


    /************* equals **********/
    public override bool Equals(object obj)
    {
      SetPermissionLevelResponse rhs;

      // The as cast rejects other types, and the following rhs == null check uses the null-safe
      // operator above.
      rhs = (obj as SetPermissionLevelResponse);
      if (rhs == null)
        return false;

      else if (!base.Equals(obj))
        return false;

      else
        return true;
    }


    /// <summary>
    /// Base hash only, consistent with Equals since this class adds no fields.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
