/*
 * Carries a list of ringer on/off entries as a message with equality and an XML round trip.
 * SerializeProperties writes a ringerOnOffList wrapper holding one ringerOnOffData element per
 * non-null entry. DeserializeProperties extracts the wrapper, scans it with a search cursor,
 * parses each entry into a new object and copies the results into an array.
 */
using System;
using System.Xml;

  namespace SparkManager
  {
    public class RingerOnOffListUpdatedEvent : BaseMessage
    {
      public RingerOnOffData[] ringerOnOffList;
      public static bool operator ==(RingerOnOffListUpdatedEvent lhs, RingerOnOffListUpdatedEvent rhs)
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
      public static bool operator !=(RingerOnOffListUpdatedEvent lhs, RingerOnOffListUpdatedEvent rhs)
      {
          return !(lhs == rhs);
      }
      public override bool Equals(object obj)
      {
          // The overloaded == is true only when the cast is null, so a null or other-typed
          // argument returns false here.
          if (obj as RingerOnOffListUpdatedEvent == (RingerOnOffListUpdatedEvent)null) return false;
          // Return true if the fields match:
          if (!base.Equals(obj)) return false;
          RingerOnOffListUpdatedEvent m1 = (RingerOnOffListUpdatedEvent)obj;
          // Exactly one null list makes the objects unequal; both null skip the loop and count as
          // equal.
          if ((this.ringerOnOffList == null) && (m1.ringerOnOffList != null) || (this.ringerOnOffList != null) && (m1.ringerOnOffList == null))
              return false;

          if (this.ringerOnOffList != null && m1.ringerOnOffList != null)
          {
              // Entries must match in count and in order, so the same entries reordered compare
              // unequal.
              if (!(this.ringerOnOffList.Length == m1.ringerOnOffList.Length)) return false;
              for (int x = 0; x < this.ringerOnOffList.Length; x++)
              {
                  if (this.ringerOnOffList[x] != m1.ringerOnOffList[x]) return false;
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
          if (this.ringerOnOffList != null)
          {
              xmlWriter.WriteStartElement(null, "ringerOnOffList", null);
              foreach (RingerOnOffData tmp in this.ringerOnOffList)
              {
                  // Null entries are skipped, so a list of three with one null reads back as two.
                  if (tmp == null) continue;
                  xmlWriter.WriteStartElement(null, "ringerOnOffData", null);
                  tmp.SerializeProperties(xmlWriter);
                  xmlWriter.WriteEndElement();
              }

              xmlWriter.WriteEndElement();
          }
      }

      public override void DeserializeProperties(string sXML)
      {
          int iFileLocation = 0;

          string sline = "";

          
              // Scratch list that gathers parsed entries before they are copied into a fixed-size
              // array.
              System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
          iFileLocation = 0;
          arrayList.Clear();


          // Pulling out the wrapper first limits the entry search to its contents.
          string item = GetElement(sXML, "ringerOnOffList");

          sline = GetElement(item, "ringerOnOffData", ref iFileLocation);

          // Each pass parses one fragment and moves iFileLocation on; the loop ends when
          // GetElement returns an empty string.
          while (sline != "")
          {
              RingerOnOffData itemRingerOnOffData = new RingerOnOffData();
              itemRingerOnOffData.DeserializeProperties(sline);
              arrayList.Add(itemRingerOnOffData);
              sline = GetElement(item, "ringerOnOffData", ref iFileLocation);
          }

          // The array is built only when at least one entry was found, so otherwise
          // ringerOnOffList is not assigned.
          if (arrayList.Count > 0)
          {
              this.ringerOnOffList = new RingerOnOffData[arrayList.Count];
              for (int i = 0; i < arrayList.Count; ++i)
              {
                  this.ringerOnOffList[i] = (RingerOnOffData)arrayList[i];
              }
          }

      }
    }
  }
