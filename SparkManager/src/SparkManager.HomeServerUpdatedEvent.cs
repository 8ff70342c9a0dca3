/*
 * Describes a home server update: a status code, three address or domain strings and a list of
 * transport entries, with equality and an XML round trip. SerializeProperties always writes
 * statusCode and writes each string only when it is non-null. Transport entries become repeated
 * transportTypeInfo elements directly under the message, with no wrapper. DeserializeProperties
 * reads the scalars by name, then walks a search cursor through the message to collect each
 * transport entry into an array.
 */
using System;
using System.Xml;

  namespace SparkManager
  {
    public class HomeServerUpdatedEvent : BaseMessage
    {
      public int statusCode;
      public string ppmServerAddress;
      public string sipDomain;
      public string sipServerAddress;
      public TransportTypeInfo[] transportTypeInfo;
      public static bool operator ==(HomeServerUpdatedEvent lhs, HomeServerUpdatedEvent rhs)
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
      public static bool operator !=(HomeServerUpdatedEvent lhs, HomeServerUpdatedEvent rhs)
      {
          return !(lhs == rhs);
      }
      public override bool Equals(object obj)
      {
          // The overloaded == is true only when the cast is null, so null or another type returns
          // false here.
          if (obj as HomeServerUpdatedEvent == (HomeServerUpdatedEvent)null) return false;
          // Return true if the fields match:
          if (!base.Equals(obj)) return false;
          HomeServerUpdatedEvent m1 = (HomeServerUpdatedEvent)obj;
          if (!(this.statusCode == m1.statusCode)) return false;
          // String != compares text, so equal addresses held in different string objects still
          // match.
          if (this.ppmServerAddress != m1.ppmServerAddress) return false;
          if (this.sipDomain != m1.sipDomain) return false;
          if (this.sipServerAddress != m1.sipServerAddress) return false;
          // Exactly one null array makes the objects unequal; two null arrays skip the block below
          // and count as equal.
          if ((this.transportTypeInfo == null) && (m1.transportTypeInfo != null) || (this.transportTypeInfo != null) && (m1.transportTypeInfo == null))
              return false;

          if (this.transportTypeInfo != null && m1.transportTypeInfo != null)
          {
              // Length and position both matter, so {a, b} and {b, a} differ at x = 0.
              if (!(this.transportTypeInfo.Length == m1.transportTypeInfo.Length)) return false;
              for (int x = 0; x < this.transportTypeInfo.Length; x++)
              {
                  if (this.transportTypeInfo[x] != m1.transportTypeInfo[x]) return false;
              }
          }
          return true;
      }
      // override object.GetHashCode
      public override int GetHashCode()
      {
          return base.GetHashCode();
      }

      public override void SerializeProperties(XmlTextWriter xmlWriter)
      {
          xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
          if (this.ppmServerAddress != null)
          {
              xmlWriter.WriteElementString("ppmServerAddress", this.ppmServerAddress);
          }
          if (this.sipDomain != null)
          {
              xmlWriter.WriteElementString("sipDomain", this.sipDomain);
          }
          if (this.sipServerAddress != null)
          {
              xmlWriter.WriteElementString("sipServerAddress", this.sipServerAddress);
          }
          if (this.transportTypeInfo != null)
          {
              // Null entries are skipped, so an array with a null in it reads back shorter than it
              // was.
              foreach (TransportTypeInfo tmp in this.transportTypeInfo)
              {
                  if (tmp == null) continue;
                  xmlWriter.WriteStartElement(null, "transportTypeInfo", null);
                  tmp.SerializeProperties(xmlWriter);
                  xmlWriter.WriteEndElement();
              }
          }
      }

      public override void DeserializeProperties(string sXML)
      {
          // A search cursor passed by ref to GetElement; each call returns the next
          // transportTypeInfo fragment and moves the cursor past it.
          int iFileLocation = 0;

          string sline = "";

          
              System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
          this.statusCode = GetElementAsInt(sXML, "statusCode");
          this.ppmServerAddress = GetElement(sXML, "ppmServerAddress");
          this.sipDomain = GetElement(sXML, "sipDomain");
          this.sipServerAddress = GetElement(sXML, "sipServerAddress");
          iFileLocation = 0;
          arrayList.Clear();

          // The search covers the whole message because no wrapper element groups these items.
          sline = GetElement(sXML, "transportTypeInfo", ref iFileLocation);

          // The loop ends when GetElement returns an empty string.
          while (sline != "")
          {
              TransportTypeInfo itemTransportTypeInfo = new TransportTypeInfo();
              itemTransportTypeInfo.DeserializeProperties(sline);
              arrayList.Add(itemTransportTypeInfo);
              sline = GetElement(sXML, "transportTypeInfo", ref iFileLocation);
          }

          // The array is allocated only when at least one entry was found, so with none the field
          // is left unassigned, which is null on a new object.
          if (arrayList.Count > 0)
          {
              this.transportTypeInfo = new TransportTypeInfo[arrayList.Count];
              for (int i = 0; i < arrayList.Count; ++i)
              {
                  this.transportTypeInfo[i] = (TransportTypeInfo)arrayList[i];
              }
          }
      }
    }
  }
