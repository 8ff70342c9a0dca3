/*
 * Wraps a single enabled flag as an XML message, with equality that also needs the base-class
 * fields to match. The flag is always written as an isEnabled element and read back by that name.
 */
using System;
using System.Xml;

  namespace SparkManager
  {
    public class ContactManagementEvent : BaseMessage
    {
      public bool isEnabled;
      public static bool operator ==(ContactManagementEvent lhs, ContactManagementEvent rhs)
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
      public static bool operator !=(ContactManagementEvent lhs, ContactManagementEvent rhs)
      {
          return !(lhs == rhs);
      }
      public override bool Equals(object obj)
      {
          // The overloaded == is true only when the cast is null, so null or another type returns
          // false here.
          if (obj as ContactManagementEvent == (ContactManagementEvent)null) return false;
          // Return true if the fields match:
          if (!base.Equals(obj)) return false;
          ContactManagementEvent m1 = (ContactManagementEvent)obj;
          if (!(this.isEnabled == m1.isEnabled)) return false;
          return true;
      }
      // override object.GetHashCode
      public override int GetHashCode()
      {
          // The hash comes only from the base class, not from isEnabled.
          return base.GetHashCode();
      }

      public override void SerializeProperties(XmlTextWriter xmlWriter)
      {
          WriteBoolElement(xmlWriter, "isEnabled", this.isEnabled);
      }

      public override void DeserializeProperties(string sXML)
      {
          this.isEnabled = GetElementAsBool(sXML, "isEnabled");
      }
    }
  }
