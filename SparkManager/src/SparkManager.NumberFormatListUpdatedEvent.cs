/*
 * Carries a list of number format rules as a message with equality and an XML round trip.
 * SerializeProperties writes a numberformatList wrapper holding one NumberFormatList element per
 * non-null rule. DeserializeProperties extracts that wrapper and walks a search cursor through it,
 * parsing each rule into a new object and then copying the results into an array.
 */
using System;
using System.Xml;

namespace SparkManager
{
       public class NumberFormatListUpdatedEvent : BaseMessage
       {
           public NumberFormatRule[] numberformatList;
           public static bool operator ==(NumberFormatListUpdatedEvent lhs, NumberFormatListUpdatedEvent rhs)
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
           public static bool operator !=(NumberFormatListUpdatedEvent lhs, NumberFormatListUpdatedEvent rhs)
           {
               return !(lhs == rhs);
           }
           public override bool Equals(object obj)
           {
               // The overloaded == is true only when the cast is null, so a null or other-typed
               // argument returns false here.
               if (obj as NumberFormatListUpdatedEvent == (NumberFormatListUpdatedEvent)null) return false;
               // Return true if the fields match:
               if (!base.Equals(obj)) return false;
               NumberFormatListUpdatedEvent m1 = (NumberFormatListUpdatedEvent)obj;
               // One null array against a non-null one is unequal; two null arrays skip the loop
               // and count as equal.
               if ((this.numberformatList == null) && (m1.numberformatList != null) || (this.numberformatList != null) && (m1.numberformatList == null))
                   return false;

               if (this.numberformatList != null && m1.numberformatList != null)
               {
                   // Rules must match in count and order, each compared with the != that applies
                   // to NumberFormatRule.
                   if (!(this.numberformatList.Length == m1.numberformatList.Length)) return false;
                   for (int x = 0; x < this.numberformatList.Length; x++)
                   {
                       if (this.numberformatList[x] != m1.numberformatList[x]) return false;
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
               if (this.numberformatList != null)
               {
                   // The wrapper name starts with a lower-case n and the item name with an
                   // upper-case N. DeserializeProperties searches for these exact spellings, so
                   // any change must be made on both sides.
                   xmlWriter.WriteStartElement(null, "numberformatList", null);
                   foreach (NumberFormatRule tmp in this.numberformatList)
                   {
                       // Null rules are skipped, so they are absent after a round trip.
                       if (tmp == null) continue;
                       xmlWriter.WriteStartElement(null, "NumberFormatList", null);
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

               
               // Scratch list that gathers the parsed rules before they are copied into a
               // fixed-size array.
               System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
              
               iFileLocation = 0;
               arrayList.Clear();


               // The wrapper is extracted first, so the item search runs only inside it, with the
               // cursor counting from the start of item.
               string item = GetElement(sXML, "numberformatList");

               sline = GetElement(item, "NumberFormatList", ref iFileLocation);

               // The loop stops on the first empty string from GetElement; each pass moves
               // iFileLocation to the next NumberFormatList element.
               while (sline != "")
               {
                   NumberFormatRule itemNumberFormatRule = new NumberFormatRule();
                   itemNumberFormatRule.DeserializeProperties(sline);
                   arrayList.Add(itemNumberFormatRule);
                   sline = GetElement(item, "NumberFormatList", ref iFileLocation);
               }

               // The array is allocated only when at least one rule was found, so with none the
               // field keeps its prior value, null on a new object.
               if (arrayList.Count > 0)
               {
                   this.numberformatList = new NumberFormatRule[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.numberformatList[i] = (NumberFormatRule)arrayList[i];
                   }
               }
           }
       }
}
