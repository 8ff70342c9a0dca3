/*
 * Reports a failed incoming session by media type, remote address, error code and reason text.
 * Every field is written on each call and read back by the same element names. The media type
 * travels as a name produced and parsed by the MediaType helpers.
 */
using System;
using System.Xml;

  namespace SparkManager
  {
    public class IncomingSessionFailedEvent : BaseMessage
    {
      public MediaType.TYPE mediaType;
      public string remoteAddress;
      public int errorCode;
      public string reason;
      public static bool operator ==(IncomingSessionFailedEvent lhs, IncomingSessionFailedEvent rhs)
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
              return (lhs.Equals(rhs));
      }
      public static bool operator !=(IncomingSessionFailedEvent lhs, IncomingSessionFailedEvent rhs)
      {
          return !(lhs == rhs);
      }
      public override bool Equals(object obj)
      {
          // The overloaded == is true only when the cast is null, so a null or other-typed
          // argument returns false here.
          if (obj as IncomingSessionFailedEvent == (IncomingSessionFailedEvent)null) return false;
          // Return true if the fields match:
          if (!base.Equals(obj)) return false;
          IncomingSessionFailedEvent m1 = (IncomingSessionFailedEvent)obj;
          // The media type is compared as an enum value, and remoteAddress and reason are compared
          // by text.
          if (!(this.mediaType == m1.mediaType)) return false;
          if (this.remoteAddress != m1.remoteAddress) return false;
          if (!(this.errorCode == m1.errorCode)) return false;
          if (this.reason != m1.reason) return false;
          return true;
      }
      // override object.GetHashCode
      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      public override void SerializeProperties(XmlTextWriter xmlWriter)
      {
          // GetNameFromType here and GetTypeFromName in DeserializeProperties must map each value
          // and its name to each other, or the type changes across a round trip.
          xmlWriter.WriteElementString("mediaType", MediaType.GetNameFromType(this.mediaType));
          // These elements are written with no null check, unlike the optional strings in the
          // other messages.
          xmlWriter.WriteElementString("remoteAddress", this.remoteAddress);
          xmlWriter.WriteElementString("errorCode", Convert.ToString(this.errorCode));
          xmlWriter.WriteElementString("reason", this.reason);
      }

      public override void DeserializeProperties(string sXML)
      {
          this.mediaType = MediaType.GetTypeFromName(GetElement(sXML, "mediaType"));
          this.remoteAddress = GetElement(sXML, "remoteAddress");
          this.errorCode = GetElementAsInt(sXML, "errorCode");
          this.reason = GetElement(sXML, "reason");
      }
    }
  }
