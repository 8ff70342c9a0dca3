/*
 * Carries a feature list, a server-down flag and a session number as one message that can be
 * compared field by field and written to or read from XML. SerializeProperties nests the list's
 * own output inside a list element only when the list is set, and always writes serverDown and
 * audixSessionId. DeserializeProperties reads those same element names back through the base-class
 * helpers, so names on both sides must stay in step.
 */
using System;
using System.Xml;

  namespace SparkManager
  {
    public class ASTFeaturesListEvent : BaseMessage
    {
      public ASTFeatureList list;
      public bool serverDown;
      public int audixSessionId;
      public static bool operator ==(ASTFeaturesListEvent lhs, ASTFeaturesListEvent rhs)
      {
          // Casting to object turns these into reference checks, so the null tests do not call
          // this operator again.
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
      public static bool operator !=(ASTFeaturesListEvent lhs, ASTFeaturesListEvent rhs)
      {
          return !(lhs == rhs);
      }
      public override bool Equals(object obj)
      {
          // The overloaded == is true only when the cast gives null, so a null or differently
          // typed argument returns false here before any field is read.
          if (obj as ASTFeaturesListEvent == (ASTFeaturesListEvent)null) return false;
          // Return true if the fields match:
          if (!base.Equals(obj)) return false;
          ASTFeaturesListEvent m1 = (ASTFeaturesListEvent)obj;
          if (this.list != m1.list) return false;
          if (!(this.serverDown == m1.serverDown)) return false;
          if (!(this.audixSessionId == m1.audixSessionId)) return false;
          return true;
      }
      // override object.GetHashCode
      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      public override void SerializeProperties(XmlTextWriter xmlWriter)
      {
          if (this.list != null)
          {
              xmlWriter.WriteStartElement(null, "list", null);
              this.list.SerializeProperties(xmlWriter);
              xmlWriter.WriteEndElement();
          }
          WriteBoolElement(xmlWriter, "serverDown", this.serverDown);
          xmlWriter.WriteElementString("audixSessionId", Convert.ToString(this.audixSessionId));
      }

      public override void DeserializeProperties(string sXML)
      {
          string tempXML;
          tempXML = GetElement(sXML, "list");
          // A new list is created only when a list element was found; otherwise the field keeps
          // whatever it held before.
          if (tempXML != "")
          {
              this.list = new ASTFeatureList();
              this.list.DeserializeProperties(tempXML);
          }
          this.serverDown = GetElementAsBool(sXML, "serverDown");
          this.audixSessionId = GetElementAsInt(sXML, "audixSessionId");
      }
    }
  }
