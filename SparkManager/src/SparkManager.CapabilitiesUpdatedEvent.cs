/*
 * Holds a capability snapshot: optional numbers and flags, server addresses, user IDs and several
 * arrays of nested items, with field-by-field equality and an XML round trip. Optional scalars
 * pair with a Specified flag that decides whether SerializeProperties writes them, and
 * DeserializeProperties sets each flag from whether the element existed. Most arrays are written
 * inside a wrapper element with one child per item. lineAppearance is the exception and is written
 * as repeated elements directly under the message. DeserializeProperties rebuilds each array by
 * walking a search cursor through the XML, one list at a time, reusing one scratch list.
 */
using System;
using System.Xml;

namespace SparkManager
{
       public class CapabilitiesUpdatedEvent : BaseMessage
       {
           public int maxConferenceParties;
           /// <summary>
           /// When true, the paired maxConferenceParties value is written on output, and on input
           /// it is set only if that element was present, so a value of 0 and a missing value stay
           /// distinguishable.
           /// </summary>
           public bool maxConferencePartiesSpecified;
           public bool conferenceServerAvailable;
           /// <summary>
           /// Presence flag for conferenceServerAvailable, kept in the same way as
           /// maxConferencePartiesSpecified.
           /// </summary>
           public bool conferenceServerAvailableSpecified;
           public bool labelsUpdated;
           /// <summary>
           /// Presence flag for labelsUpdated, kept in the same way as the other Specified fields.
           /// </summary>
           public bool labelsUpdatedSpecified;
           public string conferenceServerAddress;
           /// <summary>
           /// Unlike the other arrays, these items have no wrapper element; each is its own
           /// lineAppearance element directly inside the message.
           /// </summary>
           public LineAppearance[] lineAppearance;
           public int minPortRange;
           /// <summary>
           /// Presence flag for minPortRange, set on read from whether that element existed.
           /// </summary>
           public bool minPortRangeSpecified;
           /// <summary>
           /// Written as entry elements inside a dialPlan wrapper.
           /// </summary>
           public String[] dialPlan;
           public ASTFeatureButton[] astFeatureButtons;
           public ASTFNUFeature[] astFNUFeatures;
           public ProxyServer[] proxyServices;
           public NumberFormatRule[] listOfNumberFormatRules;
           public string shortFormUserID;
           public string longFormUserID;
           public string E164UserID;
           public string JabberUserId;
           /// <summary>
           /// Has no Specified partner, so SerializeProperties writes it on every call.
           /// </summary>
           public bool BridgeApprAvailable;
           public static bool operator ==(CapabilitiesUpdatedEvent lhs, CapabilitiesUpdatedEvent rhs)
           {
               // Casting to object makes these reference checks and keeps the operator from
               // calling itself.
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
           public static bool operator !=(CapabilitiesUpdatedEvent lhs, CapabilitiesUpdatedEvent rhs)
           {
               return !(lhs == rhs);
           }
           public override bool Equals(object obj)
           {
               // The overloaded == is true only when the cast yields null, so a null or
               // other-typed argument returns false before any field is read.
               if (obj as CapabilitiesUpdatedEvent == (CapabilitiesUpdatedEvent)null) return false;
               // Return true if the fields match:
               if (!base.Equals(obj)) return false;
               CapabilitiesUpdatedEvent m1 = (CapabilitiesUpdatedEvent)obj;
               if (!(this.maxConferenceParties == m1.maxConferenceParties)) return false;
               if (!(this.maxConferencePartiesSpecified == m1.maxConferencePartiesSpecified)) return false;
               if (!(this.conferenceServerAvailable == m1.conferenceServerAvailable)) return false;
               if (!(this.conferenceServerAvailableSpecified == m1.conferenceServerAvailableSpecified)) return false;
               if (!(this.labelsUpdated == m1.labelsUpdated)) return false;
               if (!(this.labelsUpdatedSpecified == m1.labelsUpdatedSpecified)) return false;
               // String != compares text, so two separate strings with the same characters count
               // as equal.
               if (this.conferenceServerAddress != m1.conferenceServerAddress) return false;
               // Rejects the case where exactly one side's array is null; when both are null the
               // block below is skipped and the arrays count as equal.
               if ((this.lineAppearance == null) && (m1.lineAppearance != null) || (this.lineAppearance != null) && (m1.lineAppearance == null))
                   return false;

               if (this.lineAppearance != null && m1.lineAppearance != null)
               {
                   // Arrays must match in length and at every index, so the same items in another
                   // order differ: {a, b} against {b, a} fails at x = 0.
                   if (!(this.lineAppearance.Length == m1.lineAppearance.Length)) return false;
                   for (int x = 0; x < this.lineAppearance.Length; x++)
                   {
                       // Items are compared with the != that applies to LineAppearance, so item
                       // equality follows that type's definition.
                       if (this.lineAppearance[x] != m1.lineAppearance[x]) return false;
                   }
               }
               if (!(this.minPortRange == m1.minPortRange)) return false;
               if (!(this.minPortRangeSpecified == m1.minPortRangeSpecified)) return false;
               if ((this.dialPlan == null) && (m1.dialPlan != null) || (this.dialPlan != null) && (m1.dialPlan == null))
                   return false;

               if (this.dialPlan != null && m1.dialPlan != null)
               {
                   if (!(this.dialPlan.Length == m1.dialPlan.Length)) return false;
                   for (int x = 0; x < this.dialPlan.Length; x++)
                   {
                       // dialPlan holds strings, so this compares entry text.
                       if (this.dialPlan[x] != m1.dialPlan[x]) return false;
                   }
               }
               // The remaining arrays repeat the same rule: both null is equal, one null is
               // unequal, otherwise same length and equal items in the same order.
               if ((this.astFeatureButtons == null) && (m1.astFeatureButtons != null) || (this.astFeatureButtons != null) && (m1.astFeatureButtons == null))
                   return false;

               if (this.astFeatureButtons != null && m1.astFeatureButtons != null)
               {
                   if (!(this.astFeatureButtons.Length == m1.astFeatureButtons.Length)) return false;
                   for (int x = 0; x < this.astFeatureButtons.Length; x++)
                   {
                       if (this.astFeatureButtons[x] != m1.astFeatureButtons[x]) return false;
                   }
               }
               if ((this.astFNUFeatures == null) && (m1.astFNUFeatures != null) || (this.astFNUFeatures != null) && (m1.astFNUFeatures == null))
                   return false;

               if (this.astFNUFeatures != null && m1.astFNUFeatures != null)
               {
                   if (!(this.astFNUFeatures.Length == m1.astFNUFeatures.Length)) return false;
                   for (int x = 0; x < this.astFNUFeatures.Length; x++)
                   {
                       if (this.astFNUFeatures[x] != m1.astFNUFeatures[x]) return false;
                   }
               }
               if ((this.proxyServices == null) && (m1.proxyServices != null) || (this.proxyServices != null) && (m1.proxyServices == null))
                   return false;

               if (this.proxyServices != null && m1.proxyServices != null)
               {
                   if (!(this.proxyServices.Length == m1.proxyServices.Length)) return false;
                   for (int x = 0; x < this.proxyServices.Length; x++)
                   {
                       if (this.proxyServices[x] != m1.proxyServices[x]) return false;
                   }
               }
               if ((this.listOfNumberFormatRules == null) && (m1.listOfNumberFormatRules != null) || (this.listOfNumberFormatRules != null) && (m1.listOfNumberFormatRules == null))
                   return false;

               if (this.listOfNumberFormatRules != null && m1.listOfNumberFormatRules != null)
               {
                   if (!(this.listOfNumberFormatRules.Length == m1.listOfNumberFormatRules.Length)) return false;
                   for (int x = 0; x < this.listOfNumberFormatRules.Length; x++)
                   {
                       if (this.listOfNumberFormatRules[x] != m1.listOfNumberFormatRules[x]) return false;
                   }
               }
               if (this.shortFormUserID != m1.shortFormUserID) return false;
               if (this.longFormUserID != m1.longFormUserID) return false;
               if (this.E164UserID != m1.E164UserID) return false;
               if (this.JabberUserId != m1.JabberUserId) return false;
               if (!(this.BridgeApprAvailable == m1.BridgeApprAvailable)) return false;
               return true;
           }
           // override object.GetHashCode
           public override int GetHashCode()
           {
               // The hash comes from the base class only; none of the fields compared in Equals
               // feed into it.
               return base.GetHashCode();
           }

           public override void SerializeProperties(XmlTextWriter xmlWriter)
           {
               // An optional scalar is written only when its Specified flag is set, so a cleared
               // flag leaves the element out even when the value is nonzero.
               if (this.maxConferencePartiesSpecified)
               {
                   xmlWriter.WriteElementString("maxConferenceParties", Convert.ToString(this.maxConferenceParties));
               }
               if (this.conferenceServerAvailableSpecified)
               {
                   WriteBoolElement(xmlWriter, "conferenceServerAvailable", this.conferenceServerAvailable);
               }
               if (this.labelsUpdatedSpecified)
               {
                   WriteBoolElement(xmlWriter, "labelsUpdated", this.labelsUpdated);
               }
               // A null string produces no element at all.
               if (this.conferenceServerAddress != null)
               {
                   xmlWriter.WriteElementString("conferenceServerAddress", this.conferenceServerAddress);
               }
               // Each non-null item is written as a lineAppearance element, and null items are
               // skipped. An array of three holding one null therefore writes two elements and
               // reads back with length 2.
               if (this.lineAppearance != null)
               {
                   foreach (LineAppearance tmp in this.lineAppearance)
                   {
                       if (tmp == null) continue;
                       xmlWriter.WriteStartElement(null, "lineAppearance", null);
                       tmp.SerializeProperties(xmlWriter);
                       xmlWriter.WriteEndElement();
                   }
               }
               if (this.minPortRangeSpecified)
               {
                   xmlWriter.WriteElementString("minPortRange", Convert.ToString(this.minPortRange));
               }
               if (this.dialPlan != null)
               {
                   // The wrapper is written even for a zero-length array, which gives an empty
                   // dialPlan element.
                   xmlWriter.WriteStartElement(null, "dialPlan", null);

                   foreach (string tmp in this.dialPlan)
                   {
                       // Each string becomes an entry element; unlike the object arrays, there is
                       // no null check on the items here.
                       xmlWriter.WriteElementString("entry", tmp);
                   }
                   xmlWriter.WriteEndElement();
               }
               // Each object array is a wrapper plus a per-item element name (button, feature,
               // proxyServer, NumberFormatList), and DeserializeProperties searches for exactly
               // these names.
               if (this.astFeatureButtons != null)
               {
                   xmlWriter.WriteStartElement(null, "astFeatureButtons", null);
                   foreach (ASTFeatureButton tmp in this.astFeatureButtons)
                   {
                       if (tmp == null) continue;
                       xmlWriter.WriteStartElement(null, "button", null);
                       tmp.SerializeProperties(xmlWriter);
                       xmlWriter.WriteEndElement();
                   }

                   xmlWriter.WriteEndElement();
               }
               if (this.astFNUFeatures != null)
               {
                   xmlWriter.WriteStartElement(null, "astFNUFeatures", null);
                   foreach (ASTFNUFeature tmp in this.astFNUFeatures)
                   {
                       if (tmp == null) continue;
                       xmlWriter.WriteStartElement(null, "feature", null);
                       tmp.SerializeProperties(xmlWriter);
                       xmlWriter.WriteEndElement();
                   }

                   xmlWriter.WriteEndElement();
               }
               if (this.proxyServices != null)
               {
                   xmlWriter.WriteStartElement(null, "proxyServices", null);
                   foreach (ProxyServer tmp in this.proxyServices)
                   {
                       if (tmp == null) continue;
                       xmlWriter.WriteStartElement(null, "proxyServer", null);
                       tmp.SerializeProperties(xmlWriter);
                       xmlWriter.WriteEndElement();
                   }

                   xmlWriter.WriteEndElement();
               }
               if (this.listOfNumberFormatRules != null)
               {
                   xmlWriter.WriteStartElement(null, "listOfNumberFormatRules", null);
                   foreach (NumberFormatRule tmp in this.listOfNumberFormatRules)
                   {
                       if (tmp == null) continue;
                       xmlWriter.WriteStartElement(null, "NumberFormatList", null);
                       tmp.SerializeProperties(xmlWriter);
                       xmlWriter.WriteEndElement();
                   }

                   xmlWriter.WriteEndElement();
               }
               if (this.shortFormUserID != null)
               {
                   xmlWriter.WriteElementString("shortFormUserID", this.shortFormUserID);
               }
               if (this.longFormUserID != null)
               {
                   xmlWriter.WriteElementString("longFormUserID", this.longFormUserID);
               }
               if (this.E164UserID != null)
               {
                   xmlWriter.WriteElementString("E164UserID", this.E164UserID);
               }
               if (this.JabberUserId != null)
               {
                   xmlWriter.WriteElementString("JabberUserId", this.JabberUserId);
               }
               // Written on every call, with no presence flag.
               WriteBoolElement(xmlWriter, "BridgeApprAvailable", this.BridgeApprAvailable);
           }

           public override void DeserializeProperties(string sXML)
           {
               // A search position passed by ref to GetElement. Each call returns the next
               // matching element from that point and moves the position on, and every loop below
               // stops when GetElement returns an empty string.
               int iFileLocation = 0;

               string sline = "";

               
               // One scratch list serves every array below, so it is cleared and the cursor is
               // reset to 0 before each new list.
               System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
               // Each GetElementAs call sets bExists, and it is copied straight into the matching
               // Specified flag before the next call overwrites it.
               bool bExists = false;
              
               this.maxConferenceParties = GetElementAsInt(sXML, "maxConferenceParties", ref bExists);
               this.maxConferencePartiesSpecified = bExists;
               this.conferenceServerAvailable = GetElementAsBool(sXML, "conferenceServerAvailable", ref bExists);
               this.conferenceServerAvailableSpecified = bExists;
               this.labelsUpdated = GetElementAsBool(sXML, "labelsUpdated", ref bExists);
               this.labelsUpdatedSpecified = bExists;
               this.conferenceServerAddress = GetElement(sXML, "conferenceServerAddress");
               iFileLocation = 0;
               arrayList.Clear();

               // Because lineAppearance has no wrapper, the search runs over the whole message.
               sline = GetElement(sXML, "lineAppearance", ref iFileLocation);

               while (sline != "")
               {
                   // Each found fragment is parsed into a fresh object by that item type's own
                   // DeserializeProperties.
                   LineAppearance itemLineAppearance = new LineAppearance();
                   itemLineAppearance.DeserializeProperties(sline);
                   arrayList.Add(itemLineAppearance);
                   sline = GetElement(sXML, "lineAppearance", ref iFileLocation);
               }

               // The array is allocated only when at least one item was found. With none, the
               // field is not assigned, so it stays null on a new object instead of becoming a
               // zero-length array.
               if (arrayList.Count > 0)
               {
                   this.lineAppearance = new LineAppearance[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.lineAppearance[i] = (LineAppearance)arrayList[i];
                   }
               }
               this.minPortRange = GetElementAsInt(sXML, "minPortRange", ref bExists);
               this.minPortRangeSpecified = bExists;
               iFileLocation = 0;
               arrayList.Clear();

               // The dialPlan wrapper is pulled out first, and the entry search runs only inside
               // it, with the cursor counting from the start of item1.
               string item1 = GetElement(sXML, "dialPlan");

               sline = GetElement(item1, "entry", ref iFileLocation);

               // The loop ends on the first empty string GetElement returns, so if an entry comes
               // back empty, the entries after it are not collected.
               while (sline != "")
               {
                   string itemString = (string)sline;
                   arrayList.Add(itemString);
                   sline = GetElement(item1, "entry", ref iFileLocation);
               }

               if (arrayList.Count > 0)
               {
                   this.dialPlan = new string[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.dialPlan[i] = (string)arrayList[i];
                   }
               }

               // The reset is required because item2 is a different string from item1; a stale
               // cursor or leftover strings would corrupt astFeatureButtons.
               iFileLocation = 0;
               arrayList.Clear();

               string item2 = GetElement(sXML, "astFeatureButtons");

               // The item name must match the button elements SerializeProperties writes inside
               // astFeatureButtons.
               sline = GetElement(item2, "button", ref iFileLocation);

               while (sline != "")
               {
                   ASTFeatureButton itemASTFeatureButton = new ASTFeatureButton();
                   itemASTFeatureButton.DeserializeProperties(sline);
                   arrayList.Add(itemASTFeatureButton);
                   sline = GetElement(item2, "button", ref iFileLocation);
               }

               if (arrayList.Count > 0)
               {
                   this.astFeatureButtons = new ASTFeatureButton[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.astFeatureButtons[i] = (ASTFeatureButton)arrayList[i];
                   }
               }

               iFileLocation = 0;
               arrayList.Clear();

               string item3 = GetElement(sXML, "astFNUFeatures");

               // Items are read from the feature children of the astFNUFeatures wrapper.
               sline = GetElement(item3, "feature", ref iFileLocation);

               while (sline != "")
               {
                   ASTFNUFeature itemASTFNUFeature = new ASTFNUFeature();
                   itemASTFNUFeature.DeserializeProperties(sline);
                   arrayList.Add(itemASTFNUFeature);
                   sline = GetElement(item3, "feature", ref iFileLocation);
               }

               if (arrayList.Count > 0)
               {
                   this.astFNUFeatures = new ASTFNUFeature[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.astFNUFeatures[i] = (ASTFNUFeature)arrayList[i];
                   }
               }

               iFileLocation = 0;
               arrayList.Clear();

               string item4 = GetElement(sXML, "proxyServices");

               // Items are read from the proxyServer children of the proxyServices wrapper.
               sline = GetElement(item4, "proxyServer", ref iFileLocation);

               while (sline != "")
               {
                   ProxyServer itemProxyServer = new ProxyServer();
                   itemProxyServer.DeserializeProperties(sline);
                   arrayList.Add(itemProxyServer);
                   sline = GetElement(item4, "proxyServer", ref iFileLocation);
               }

               if (arrayList.Count > 0)
               {
                   this.proxyServices = new ProxyServer[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.proxyServices[i] = (ProxyServer)arrayList[i];
                   }
               }

               iFileLocation = 0;
               arrayList.Clear();

               string item5 = GetElement(sXML, "listOfNumberFormatRules");

               // The per-rule element name NumberFormatList matches what SerializeProperties
               // writes under listOfNumberFormatRules.
               sline = GetElement(item5, "NumberFormatList", ref iFileLocation);

               while (sline != "")
               {
                   NumberFormatRule itemNumberFormatRule = new NumberFormatRule();
                   itemNumberFormatRule.DeserializeProperties(sline);
                   arrayList.Add(itemNumberFormatRule);
                   sline = GetElement(item5, "NumberFormatList", ref iFileLocation);
               }

               if (arrayList.Count > 0)
               {
                   this.listOfNumberFormatRules = new NumberFormatRule[arrayList.Count];
                   for (int i = 0; i < arrayList.Count; ++i)
                   {
                       this.listOfNumberFormatRules[i] = (NumberFormatRule)arrayList[i];
                   }
               }
               // These strings take GetElement's result directly, with no presence flag to record
               // whether the element existed.
               this.shortFormUserID = GetElement(sXML, "shortFormUserID");
               this.longFormUserID = GetElement(sXML, "longFormUserID");
               this.E164UserID = GetElement(sXML, "E164UserID");
               this.JabberUserId = GetElement(sXML, "JabberUserId");
               // Read without bExists, matching the write side, which always emits this element.
               this.BridgeApprAvailable = GetElementAsBool(sXML, "BridgeApprAvailable");
           }
       }
}
