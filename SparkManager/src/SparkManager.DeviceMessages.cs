/*
 * Defines request, response and event message classes built on BaseMessage, BaseRequest and
 * BaseResponse, each holding its payload in public fields. Every class overloads == and != to
 * handle nulls and then call Equals, and Equals checks the exact subtype, then the base part, then
 * the class's own fields. Classes with fields write each one as an XML child element in
 * SerializeProperties and read it back in DeserializeProperties through the base helpers
 * GetElement, GetElementAsInt and GetElementAsBool. Enum fields cross the wire as names, converted
 * through Button and AudioDeviceType in both directions.
 */
using System;
using System.Net.Sockets;
using System.Security;
using System.Windows;
using System.Xml;

namespace SparkManager
{
  /// <summary>
  /// Carries a single Button.TYPE value, sent as one "button" element.
  /// </summary>
  public class ButtonReleasedEvent : BaseMessage
  {
    public Button.TYPE button;


    /// <summary>
    /// The operands are cast to object so the null tests compare references instead of calling this
    /// operator again. Two nulls are equal, one null is unequal, and two instances are compared by
    /// Equals.
    /// </summary>
    public static bool operator == (ButtonReleasedEvent lhs, ButtonReleasedEvent rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (ButtonReleasedEvent lhs, ButtonReleasedEvent rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      // A null or differently typed argument fails here first, so the cast below cannot throw. The
      // base fields are checked before this class's field.
      if (obj as ButtonReleasedEvent  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        ButtonReleasedEvent x = (ButtonReleasedEvent) obj;
        if (button != x.button) return false;
      }
      return true;
    }

    /// <summary>
    /// The hash comes only from the base implementation; the button field is not mixed in.
    /// </summary>
    public override int GetHashCode() { return base.GetHashCode(); }


    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      // The enum is written as its name, which DeserializeProperties maps back with
      // GetTypeFromName.
      xmlWriter.WriteElementString("button", Button.GetNameFromType(button));
      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      button = Button.GetTypeFromName(GetElement(sXML, "button"));
      return;
    }
  }


  public class PressButtonRequest : BaseRequest
  {
    /// <summary>
    /// May be null or hold several values; a null array writes no elements at all.
    /// </summary>
    public Button.TYPE[] button;


    public static bool operator == (PressButtonRequest lhs, PressButtonRequest rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (PressButtonRequest lhs, PressButtonRequest rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as PressButtonRequest  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        PressButtonRequest x = (PressButtonRequest) obj;
        // A null array and a non-null array are unequal, while two null arrays are equal.
        if (((button == null) && (x.button != null)) || ((button != null) && (x.button == null)))
        {
          return false;
        }
        if ((button != null) && (x.button != null))
        {
          // Arrays are compared by length and then position by position, so order matters: [A, B]
          // and [B, A] differ at index 0.
          if (button.Length != x.button.Length) return false;
          for (int i = 0;  i < button.Length;  i++)
          {
            if (button[i] != x.button[i]) return false;
          }
        }
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }


    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      if (button != null)
      {
        // One "button" element is written per entry, in array order, which is the order
        // DeserializeProperties rebuilds.
        foreach (Button.TYPE value in button)
        {
          xmlWriter.WriteElementString("button", Button.GetNameFromType(value));
        }
      }
      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      int pos;
      string xml = "";
      // The number of elements is unknown until the scan ends, so values are collected here as
      // boxed objects and copied into a typed array afterwards.
      System.Collections.ArrayList x = new System.Collections.ArrayList();

      // pos is the scan cursor that GetElement advances through its ref parameter, so each call
      // returns the next "button" element.
      pos = 0;
      x.Clear();
      xml = GetElement(sXML, "button", ref pos);
      // The loop ends when GetElement returns an empty string.
      while (xml != "")
      {
        // The UNDEFINED value is replaced at once by the converted name.
        Button.TYPE value = Button.TYPE.UNDEFINED;
        value = Button.GetTypeFromName(xml);
        x.Add(value);
        xml = GetElement(sXML, "button", ref pos);
      }
      // When no element was found, the button field is left as it was, for example null on a new
      // instance, rather than set to an empty array.
      if (x.Count > 0)
      {
        button = new Button.TYPE[x.Count];
        for (int i = 0;  i < x.Count;  i++)
        {
          // Unboxes each stored value back to Button.TYPE.
          button[i] = (Button.TYPE) x[i];
        }
      }
      return;
    }
  }


  /// <summary>
  /// Has no fields of its own, so equality reduces to the same subtype plus base equality, and
  /// there is nothing extra to serialize.
  /// </summary>
  public class PressButtonResponse : BaseResponse
  {
    public static bool operator == (PressButtonResponse lhs, PressButtonResponse rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (PressButtonResponse lhs, PressButtonResponse rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as PressButtonResponse  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        PressButtonResponse x = (PressButtonResponse) obj;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }
  }


  /// <summary>
  /// Names an audio device by type, name and GUID; either string may be null.
  /// </summary>
  public class GetVolumeRequest : BaseRequest
  {
    public AudioDeviceType.TYPE deviceType;
    public string deviceName;
    public string deviceGUID;


    public static bool operator == (GetVolumeRequest lhs, GetVolumeRequest rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (GetVolumeRequest lhs, GetVolumeRequest rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as GetVolumeRequest  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        GetVolumeRequest x = (GetVolumeRequest) obj;
        // The string comparisons below use value equality, and two nulls count as equal.
        if (deviceType != x.deviceType) return false;
        if (deviceName != x.deviceName) return false;
        if (deviceGUID != x.deviceGUID) return false;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }


    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      // deviceType is always written, while the name and GUID are written only when non-null.
      xmlWriter.WriteElementString("deviceType", AudioDeviceType.GetNameFromType(deviceType));
      if (deviceName != null)
      {
        xmlWriter.WriteElementString("deviceName", deviceName);
      }
      if (deviceGUID != null)
      {
        xmlWriter.WriteElementString("deviceGUID", deviceGUID);
      }
      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      // All three fields are read back whether or not they were written.
      deviceType = AudioDeviceType.GetTypeFromName(GetElement(sXML, "deviceType"));
      deviceName = GetElement(sXML, "deviceName");
      deviceGUID = GetElement(sXML, "deviceGUID");
      return;
    }
  }


  /// <summary>
  /// Carries the same device identification as the request plus an integer volume.
  /// </summary>
  public class GetVolumeResponse : BaseResponse
  {
    public AudioDeviceType.TYPE deviceType;
    public string deviceName;
    public string deviceGUID;
    public int volume;


    public static bool operator == (GetVolumeResponse lhs, GetVolumeResponse rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (GetVolumeResponse lhs, GetVolumeResponse rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as GetVolumeResponse  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        GetVolumeResponse x = (GetVolumeResponse) obj;
        if (deviceType != x.deviceType) return false;
        if (deviceName != x.deviceName) return false;
        if (deviceGUID != x.deviceGUID) return false;
        // volume is compared exactly; any difference makes the messages unequal.
        if (volume != x.volume) return false;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }


    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      xmlWriter.WriteElementString("deviceType", AudioDeviceType.GetNameFromType(deviceType));
      if (deviceName != null)
      {
        xmlWriter.WriteElementString("deviceName", deviceName);
      }
      if (deviceGUID != null)
      {
        xmlWriter.WriteElementString("deviceGUID", deviceGUID);
      }
      // volume is written as its decimal string and parsed back by GetElementAsInt.
      xmlWriter.WriteElementString("volume", Convert.ToString(volume));

      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      deviceType = AudioDeviceType.GetTypeFromName(GetElement(sXML, "deviceType"));
      deviceName = GetElement(sXML, "deviceName");
      deviceGUID = GetElement(sXML, "deviceGUID");
      volume = GetElementAsInt(sXML, "volume");
      return;
    }
  }


  /// <summary>
  /// Carries the device identification, a target volume and an optional save flag.
  /// </summary>
  public class SetVolumeRequest : BaseRequest
  {
    /// <summary>
    /// Starts as "phone" on a new instance, but DeserializeProperties overwrites it with whatever
    /// GetElement returns.
    /// </summary>
    public string requestorName = "phone";
    public AudioDeviceType.TYPE deviceType;
    public string deviceName;
    public string deviceGUID;
    public int volume;
    public bool save;
    /// <summary>
    /// Decides whether save is written at all, so false and absent can be told apart.
    /// </summary>
    public bool saveSpecified;


    public static bool operator == (SetVolumeRequest lhs, SetVolumeRequest rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (SetVolumeRequest lhs, SetVolumeRequest rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as SetVolumeRequest  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        SetVolumeRequest x = (SetVolumeRequest) obj;
        if (requestorName != x.requestorName) return false;
        if (deviceType != x.deviceType) return false;
        if (deviceName != x.deviceName) return false;
        if (deviceGUID != x.deviceGUID) return false;
        if (volume != x.volume) return false;
        if (save != x.save) return false;
        // Both save and saveSpecified take part in equality, so two requests with the same save
        // value but different saveSpecified are unequal.
        if (saveSpecified != x.saveSpecified) return false;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }


    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      // requestorName is written only when non-null.
      if (requestorName != null)
      {
        xmlWriter.WriteElementString("requestorName", requestorName);
      }
      xmlWriter.WriteElementString("deviceType", AudioDeviceType.GetNameFromType(deviceType));
      if (deviceName != null)
      {
        xmlWriter.WriteElementString("deviceName", deviceName);
      }
      if (deviceGUID != null)
      {
        xmlWriter.WriteElementString("deviceGUID", deviceGUID);
      }
      // volume is always written, even when it is zero.
      xmlWriter.WriteElementString("volume", Convert.ToString(volume));
      // The "save" element is written only when saveSpecified is set; otherwise it is left out.
      if (saveSpecified) { WriteBoolElement(xmlWriter, "save", save); }

      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      // Receives the indicator that GetElementAsBool sets through its ref parameter.
      bool flag = false;

      requestorName = GetElement(sXML, "requestorName");
      deviceType = AudioDeviceType.GetTypeFromName(GetElement(sXML, "deviceType"));
      deviceName = GetElement(sXML, "deviceName");
      deviceGUID = GetElement(sXML, "deviceGUID");
      volume = GetElementAsInt(sXML, "volume");
      // The indicator goes into saveSpecified, matching the check in SerializeProperties.
      save = GetElementAsBool(sXML, "save", ref flag);
      saveSpecified = flag;
      return;
    }
  }


  public class SetVolumeResponse : BaseResponse
  {
    /// <summary>
    /// Same default as in the request, and likewise overwritten on deserialization.
    /// </summary>
    public string requestorName = "phone";
    public static bool operator == (SetVolumeResponse lhs, SetVolumeResponse rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (SetVolumeResponse lhs, SetVolumeResponse rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as SetVolumeResponse  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        SetVolumeResponse x = (SetVolumeResponse) obj;
        // requestorName is the only field this class adds to the base comparison.
        if (requestorName != x.requestorName) return false;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }


    /// <summary>
    /// Writes only requestorName, and only when it is non-null.
    /// </summary>
    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      if (requestorName != null)
      {
        xmlWriter.WriteElementString("requestorName", requestorName);
      }

      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      requestorName = GetElement(sXML, "requestorName");
      return;
    }
  }


  /// <summary>
  /// Carries one boolean, sent as a "mute" element.
  /// </summary>
  public class MuteRingerRequest : BaseRequest
  {
    public bool mute;


    public static bool operator == (MuteRingerRequest lhs, MuteRingerRequest rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (MuteRingerRequest lhs, MuteRingerRequest rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as MuteRingerRequest  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        MuteRingerRequest x = (MuteRingerRequest) obj;
        if (mute != x.mute) return false;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }


    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      // Unlike save in SetVolumeRequest, mute has no companion flag and is always written.
      WriteBoolElement(xmlWriter, "mute", mute);
      return;
    }


    public override void DeserializeProperties(string sXML)
    {
      // Reads the value with the GetElementAsBool overload that takes no ref indicator.
      mute = GetElementAsBool(sXML, "mute");
      return;
    }
  }


  /// <summary>
  /// Has no fields of its own, so equality reduces to the same subtype plus base equality.
  /// </summary>
  public class MuteRingerResponse : BaseResponse
  {
    public static bool operator == (MuteRingerResponse lhs, MuteRingerResponse rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (MuteRingerResponse lhs, MuteRingerResponse rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as MuteRingerResponse  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        MuteRingerResponse x = (MuteRingerResponse) obj;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }
  }


  /// <summary>
  /// Has no fields, so the message carries only what the base request carries.
  /// </summary>
  public class GetAudioDevicesRequest : BaseRequest
  {
    public static bool operator == (GetAudioDevicesRequest lhs, GetAudioDevicesRequest rhs)
    {
      // Check for 'null'.
      if (((object)lhs == null) && ((object)rhs == null))
      {
        return true;
      }
      else if (((object)lhs == null) || ((object)rhs == null))
      {
        return false;
      }
      return lhs.Equals(rhs);
    }

    // Define the is not equal to operator.
    public static bool operator != (GetAudioDevicesRequest lhs, GetAudioDevicesRequest rhs)
    {
      return !(lhs == rhs);
    }

    public override bool Equals (object obj)
    {
      if (obj as GetAudioDevicesRequest  == null) return false;
      else if (!base.Equals(obj)) return false;
      else
      {
        // The cast succeeds because of the type test above, but no fields remain to compare.
        GetAudioDevicesRequest x = (GetAudioDevicesRequest) obj;
      }
      return true;
    }

    public override int GetHashCode() { return base.GetHashCode(); }
  }
}
