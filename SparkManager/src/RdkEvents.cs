/*
 * Defines a set of message types derived from BaseMessage, each carrying a few Int32, byte or
 * byte-array fields, with null-safe value equality and XML property serialization. Equality runs
 * in two layers: the == operator sorts out null references and then calls Equals, which rejects
 * other types, asks base.Equals, and finally compares this class's fields, walking byte arrays
 * element by element. SerializeProperties writes each field as a child element through an
 * XmlTextWriter, and a byte array becomes one repeated element per byte. DeserializeProperties
 * reads the same names back from an XML string through the base helpers GetElementAsInt,
 * GetElementAsByte and GetElement, rebuilding each array by scanning with a shared index. The
 * classes share no state.
 */
using System;
using System.Collections;
using System.Xml;

namespace SparkManager
{
    #region Button Press
    /// <summary>
    /// Message with two Int32 fields, MailBox and SbmButtonNr; both take part in Equals and travel
    /// as XML elements of the same names.
    /// </summary>
    public class SBMButtonPressEvent : BaseMessage
    {
        public Int32 MailBox;
        public Int32 SbmButtonNr;

        #region Equals,Inequals,GetHashCode

        /// <summary>
        /// Null-safe equality: two null references are equal, exactly one null is unequal, and
        /// otherwise the result comes from Equals, so callers can compare possibly null events
        /// without a NullReferenceException.
        /// </summary>
        public static bool operator ==(SBMButtonPressEvent lhs,SBMButtonPressEvent rhs) 
	    {
		    // Check for null on left side.
		    if (Object.ReferenceEquals(lhs, null))
		    {
			    // Reached only when lhs is null, so the result is true only when both sides are
			    // null.
			    if (Object.ReferenceEquals(rhs, null))
			    {
				    return true;
			    }

			    return false;
		    }

            // Check for null on right side.
            if ((object)rhs == null) return false;

		    // Both sides are non-null here. The (object) cast in the check above compares
		    // references instead of re-entering this operator, which would recurse without end.
		    return lhs.Equals(rhs);
	    }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always disagree and share the same
        /// null handling.
        /// </summary>
        public static bool operator !=(SBMButtonPressEvent lhs,SBMButtonPressEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Returns false for null or for an object of another type, then requires base.Equals to
        /// agree before comparing fields. For example, MailBox 3 / SbmButtonNr 1 against MailBox 3
        /// / SbmButtonNr 2 gets past the base check and fails on SbmButtonNr.
        /// </summary>
        public override bool Equals(object obj)
        {
            // as yields null both for a null argument and for an object that is not this type or a
            // subtype, so the single check below covers both cases.
            SBMButtonPressEvent rhs = obj as SBMButtonPressEvent;
            if ((object)rhs == null) return false;

            // Fields held in the base class are checked before this class's own fields.
            if (!base.Equals(obj)) return false;

            // This cast cannot fail because the as above already succeeded; e refers to the same
            // object as rhs.
            SBMButtonPressEvent e = (SBMButtonPressEvent)obj;
            if (MailBox != e.MailBox) return false;
            if (SbmButtonNr != e.SbmButtonNr) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // MailBox and SbmButtonNr do not feed into the hash; it is whatever the base class
            // computes.
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

		/// <summary>
		/// Writes each field as a child element with its decimal text; MailBox 5 and SbmButtonNr 2
		/// give &lt;MailBox&gt;5&lt;/MailBox&gt;&lt;SbmButtonNr&gt;2&lt;/SbmButtonNr&gt;. These
		/// names must match the ones DeserializeProperties looks up.
		/// </summary>
		public override void SerializeProperties(XmlTextWriter xmlWriter)
		{
            xmlWriter.WriteElementString("MailBox", Convert.ToString(MailBox));
            xmlWriter.WriteElementString("SbmButtonNr", Convert.ToString(SbmButtonNr));
		}

		/// <summary>
		/// Looks up the two elements by the same names SerializeProperties writes and assigns them
		/// to this instance in place.
		/// </summary>
		public override void DeserializeProperties(string sXML)
		{
            MailBox = GetElementAsInt(sXML, "MailBox");
            SbmButtonNr = GetElementAsInt(sXML, "SbmButtonNr");
		}

        #endregion Serialization
    }
    #endregion Button Press

    #region L3 to L2 Message
    /// <summary>
    /// Message pairing an Int32 Addr with an optional byte array L3Info, which is compared byte by
    /// byte and serialized as one element per byte.
    /// </summary>
    public class MsgModuleL3ToL2InfoEvent : BaseMessage
    {
        public Int32 Addr;
        /// <summary>
        /// May be null. Equals treats null and an empty array as different, and serialization
        /// writes nothing for either.
        /// </summary>
        public byte[] L3Info;

        #region Equals,Inequals,GetHashCode

        /// <summary>
        /// Same null handling as the other == operators in this file: equal only when both are
        /// null, unequal when exactly one is null, otherwise delegated to Equals.
        /// </summary>
        public static bool operator ==(MsgModuleL3ToL2InfoEvent lhs, MsgModuleL3ToL2InfoEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL3ToL2InfoEvent lhs, MsgModuleL3ToL2InfoEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// After the type and base checks, compares Addr and then L3Info. Both null counts as
        /// equal, one null counts as unequal, and otherwise the lengths and every byte must match.
        /// For example, {1,2} against {1,3} fails at index 1.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL3ToL2InfoEvent rhs = obj as MsgModuleL3ToL2InfoEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL3ToL2InfoEvent e = (MsgModuleL3ToL2InfoEvent)obj;
            if (Addr != e.Addr) return false;
            // && binds tighter than ||, so this reads as (this null, other not) or (this not,
            // other null), and only that mismatch returns false here.
            if (L3Info == null && e.L3Info != null || L3Info != null && e.L3Info == null) return false;
            else if (L3Info != null && e.L3Info != null)
            {
                // The length check comes first, so the loop below never indexes past the end of
                // e.L3Info.
                if (L3Info.Length != e.L3Info.Length) return false;

                for (int j = 0; j < L3Info.Length; j++)
                {
                    if (L3Info[j] != e.L3Info[j]) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Addr and L3Info are not part of the hash; it comes from the base class alone.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes Addr, then one L3Info element per byte in array order. Addr 4 with L3Info {10,
        /// 255} gives
        /// &lt;Addr&gt;4&lt;/Addr&gt;&lt;L3Info&gt;10&lt;/L3Info&gt;&lt;L3Info&gt;255&lt;/L3Info&gt;;
        /// a null array writes no L3Info element.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Addr", Convert.ToString(Addr));
            if (L3Info != null)
            {
                foreach (byte el in L3Info)
                {
                    xmlWriter.WriteElementString("L3Info", Convert.ToString(el));
                }
            }
        }

        /// <summary>
        /// Rebuilds Addr and L3Info from the XML text. Repeated L3Info elements are collected in
        /// document order into a list, which is then copied into a new byte array.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int ind;
            string sPropVal = "";
            ArrayList lst = new ArrayList();

            #region L3Info - Array
            Addr = GetElementAsInt(sXML, "Addr");
            // ind is the search position shared with GetElement by reference; starting at 0 makes
            // the scan begin at the start of sXML.
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "L3Info", ref ind);
            // The loop ends only when GetElement returns an empty string, so it depends on
            // GetElement moving ind past each match. Any empty return, including an element with
            // empty text, stops the scan there.
            while (sPropVal != "")
            {
                // Convert.ToByte parses decimal text. It throws FormatException for non-numeric
                // text and OverflowException for values outside 0 to 255, such as "256", which
                // aborts the rest of deserialization.
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "L3Info", ref ind);
            }
            // When no L3Info element is found, L3Info is left as it was rather than set to an
            // empty array. On a new instance it stays null, so an empty array written out comes
            // back as null.
            if (lst.Count > 0)
            {
                L3Info = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    // The ArrayList holds boxed bytes, so the unboxing cast to byte matches the
                    // stored type exactly.
                    L3Info[i] = (byte)lst[i];
                }
            }
            #endregion L3Info - Array

        }
        #endregion Serialization
    }

    #endregion L3 to L2 Message

    #region Driver to L2
    /// <summary>
    /// Message with an Int32 Addr and an optional byte array L2Info, handled like
    /// MsgModuleL3ToL2InfoEvent except that the array's element name is L2Info.
    /// </summary>
    public class MsgModuleDriverToL2InfoEvent : BaseMessage
    {
        public Int32 Addr;
        public byte[] L2Info;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleDriverToL2InfoEvent lhs, MsgModuleDriverToL2InfoEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleDriverToL2InfoEvent lhs, MsgModuleDriverToL2InfoEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Compares Addr, then L2Info with the same null, length and per-byte rules as the L3Info
        /// comparison above.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleDriverToL2InfoEvent rhs = obj as MsgModuleDriverToL2InfoEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleDriverToL2InfoEvent e = (MsgModuleDriverToL2InfoEvent)obj;
            if (Addr != e.Addr) return false;
            // Returns false when exactly one side's array is null; when both are null the else
            // branch is skipped and the arrays count as equal.
            if (L2Info == null && e.L2Info != null || L2Info != null && e.L2Info == null) return false;
            else if (L2Info != null && e.L2Info != null)
            {
                if (L2Info.Length != e.L2Info.Length) return false;

                for (int j = 0; j < L2Info.Length; j++)
                {
                    if (L2Info[j] != e.L2Info[j]) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The hash ignores Addr and L2Info and comes only from the base class.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes Addr and then one L2Info element per byte; Addr 1 with L2Info {0, 7} gives
        /// &lt;Addr&gt;1&lt;/Addr&gt;&lt;L2Info&gt;0&lt;/L2Info&gt;&lt;L2Info&gt;7&lt;/L2Info&gt;.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Addr", Convert.ToString(Addr));
            if (L2Info != null)
            {
                foreach (byte el in L2Info)
                {
                    xmlWriter.WriteElementString("L2Info", Convert.ToString(el));
                }
            }
        }

        /// <summary>
        /// Reads Addr, then scans for successive L2Info elements until GetElement returns an empty
        /// string, and copies the collected bytes into a new array.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int ind;
            string sPropVal = "";
            ArrayList lst = new ArrayList();

            #region L2Info - Array
            Addr = GetElementAsInt(sXML, "Addr");
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "L2Info", ref ind);
            while (sPropVal != "")
            {
                // Non-numeric text or values above 255 make Convert.ToByte throw, and nothing
                // after this point is read.
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "L2Info", ref ind);
            }
            // Zero matches leave L2Info unchanged, so a freshly made instance keeps a null array.
            if (lst.Count > 0)
            {
                L2Info = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    L2Info[i] = (byte)lst[i];
                }
            }
            #endregion L2Info - Array

        }
        #endregion Serialization
    }
    #endregion Driver to L2

    #region L3 to L2 Disconnect
    /// <summary>
    /// Message holding two single bytes, ModuleID and Arg, which are read back with
    /// GetElementAsByte rather than the Int32 helper.
    /// </summary>
    public class MsgModuleL3ToL2DisconnectEvent : BaseMessage
    {
        public byte ModuleID;
        public byte Arg;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL3ToL2DisconnectEvent lhs, MsgModuleL3ToL2DisconnectEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL3ToL2DisconnectEvent lhs, MsgModuleL3ToL2DisconnectEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Equal only when the object is this exact type or a subtype, base.Equals agrees, and both
        /// ModuleID and Arg match.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL3ToL2DisconnectEvent rhs = obj as MsgModuleL3ToL2DisconnectEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL3ToL2DisconnectEvent e = (MsgModuleL3ToL2DisconnectEvent)obj;
            if (ModuleID != e.ModuleID) return false;
            if (Arg != e.Arg) return false;

            return true;
        }

        /// <summary>
        /// ModuleID and Arg are left out of the hash, which comes from the base class.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Convert.ToString on a byte gives decimal text, so ModuleID 7 and Arg 0 produce
        /// &lt;ModuleID&gt;7&lt;/ModuleID&gt;&lt;Arg&gt;0&lt;/Arg&gt;.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("ModuleID", Convert.ToString(ModuleID));
            xmlWriter.WriteElementString("Arg", Convert.ToString(Arg));
        }

        /// <summary>
        /// Both values go through the byte helper, matching the byte fields and the text that
        /// SerializeProperties writes.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            ModuleID = GetElementAsByte(sXML, "ModuleID");
            Arg = GetElementAsByte(sXML, "Arg");
        }
        #endregion Serialization
    }
    #endregion L3 to L2 Disconnect

    #region L2 to L1 Message
    /// <summary>
    /// Message with Addr and L2Info laid out exactly like MsgModuleDriverToL2InfoEvent. Because
    /// Equals uses as with this class, an instance of that other class never equals one of this
    /// class, even with identical fields.
    /// </summary>
    public class MsgModuleL2ToDriverL2InfoEvent : BaseMessage
    {
        public Int32 Addr;
        public byte[] L2Info;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL2ToDriverL2InfoEvent lhs, MsgModuleL2ToDriverL2InfoEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL2ToDriverL2InfoEvent lhs, MsgModuleL2ToDriverL2InfoEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Same comparison as the other Addr plus byte-array messages: type, base, Addr, then
        /// L2Info null state, length and each byte in turn.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL2ToDriverL2InfoEvent rhs = obj as MsgModuleL2ToDriverL2InfoEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL2ToDriverL2InfoEvent e = (MsgModuleL2ToDriverL2InfoEvent)obj;
            if (Addr != e.Addr) return false;
            if (L2Info == null && e.L2Info != null || L2Info != null && e.L2Info == null) return false;
            else if (L2Info != null && e.L2Info != null)
            {
                // Arrays of different lengths are unequal before any byte is looked at; for
                // example, {1} against {1,0} fails here.
                if (L2Info.Length != e.L2Info.Length) return false;

                for (int j = 0; j < L2Info.Length; j++)
                {
                    if (L2Info[j] != e.L2Info[j]) return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes Addr and one L2Info element per byte, using the same element names as
        /// MsgModuleDriverToL2InfoEvent, so SerializeProperties writes the same text for both.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Addr", Convert.ToString(Addr));
            if (L2Info != null)
            {
                foreach (byte el in L2Info)
                {
                    xmlWriter.WriteElementString("L2Info", Convert.ToString(el));
                }
            }
        }

        /// <summary>
        /// Restores Addr and then gathers repeated L2Info elements from index 0 onward; the array
        /// is replaced only if at least one element is found.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int ind;
            string sPropVal = "";
            ArrayList lst = new ArrayList();

            #region L2Info - Array
            Addr = GetElementAsInt(sXML, "Addr");
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "L2Info", ref ind);
            while (sPropVal != "")
            {
                // A parse failure throws out of the method, leaving Addr already set and L2Info
                // unchanged.
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "L2Info", ref ind);
            }
            if (lst.Count > 0)
            {
                L2Info = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    L2Info[i] = (byte)lst[i];
                }
            }
            #endregion L2Info - Array

        }
        #endregion Serialization
    }
    #endregion L2 to L1 Message

    #region Driver Request Adapter
    /// <summary>
    /// Message carrying only an Int32 Addr; equality and serialization cover that one field plus
    /// whatever the base class checks.
    /// </summary>
    public class MsgModuleDriverRequestAdapterEvent : BaseMessage
    {
        public Int32 Addr;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleDriverRequestAdapterEvent lhs, MsgModuleDriverRequestAdapterEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleDriverRequestAdapterEvent lhs, MsgModuleDriverRequestAdapterEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Returns true only for the same type, with base.Equals true and the same Addr.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleDriverRequestAdapterEvent rhs = obj as MsgModuleDriverRequestAdapterEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleDriverRequestAdapterEvent e = (MsgModuleDriverRequestAdapterEvent)obj;
            if (Addr != e.Addr) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes the single Addr element, for example &lt;Addr&gt;12&lt;/Addr&gt;.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Addr", Convert.ToString(Addr));
        }

        /// <summary>
        /// Reads Addr back through the Int32 helper using the same element name.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            Addr = GetElementAsInt(sXML, "Addr");
        }
        #endregion Serialization
    }
    #endregion Driver Request Adapter

    #region L2 to Driver Disconnect
    /// <summary>
    /// Another message holding only Addr. It is a separate type, so it never equals a
    /// MsgModuleDriverRequestAdapterEvent with the same Addr.
    /// </summary>
    public class MsgModuleL2ToDriverDisconnectEvent : BaseMessage
    {
        public Int32 Addr;
 
        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL2ToDriverDisconnectEvent lhs, MsgModuleL2ToDriverDisconnectEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL2ToDriverDisconnectEvent lhs, MsgModuleL2ToDriverDisconnectEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Same checks as the other Addr-only messages: type, base, then Addr.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL2ToDriverDisconnectEvent rhs = obj as MsgModuleL2ToDriverDisconnectEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL2ToDriverDisconnectEvent e = (MsgModuleL2ToDriverDisconnectEvent)obj;
            if (Addr != e.Addr) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes Addr as a single element, the same form the other Addr-only messages use.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Addr", Convert.ToString(Addr));
        }

        /// <summary>
        /// Restores Addr from the element written by SerializeProperties.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            Addr = GetElementAsInt(sXML, "Addr");
        }
        #endregion Serialization
    }
    #endregion L2 to Driver Disconnect

    #region L2 to L3 Disconnect
    /// <summary>
    /// Message carrying ModuleID and Arg as bytes, with the same fields and XML names as
    /// MsgModuleL3ToL2DisconnectEvent but a distinct type for equality.
    /// </summary>
    public class MsgModuleL2ToL3DisconnectEvent : BaseMessage
    {
        public byte ModuleID;
        public byte Arg;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL2ToL3DisconnectEvent lhs, MsgModuleL2ToL3DisconnectEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL2ToL3DisconnectEvent lhs, MsgModuleL2ToL3DisconnectEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Matches only when ModuleID and Arg both agree after the type and base checks.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL2ToL3DisconnectEvent rhs = obj as MsgModuleL2ToL3DisconnectEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL2ToL3DisconnectEvent e = (MsgModuleL2ToL3DisconnectEvent)obj;
            if (ModuleID != e.ModuleID) return false;
            if (Arg != e.Arg) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes ModuleID then Arg as decimal text elements.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("ModuleID", Convert.ToString(ModuleID));
            xmlWriter.WriteElementString("Arg", Convert.ToString(Arg));
        }

        /// <summary>
        /// Reads both values with the byte helper.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            ModuleID = GetElementAsByte(sXML, "ModuleID");
            Arg = GetElementAsByte(sXML, "Arg");
        }
        #endregion Serialization
    }
    #endregion L2 to L3 Disconnect

    #region L2 to L3 Connect
    /// <summary>
    /// Same two-byte layout as the disconnect messages above; only its type sets it apart, since
    /// Equals rejects any other class.
    /// </summary>
    public class MsgModuleL2ToL3ConnectEvent : BaseMessage
    {
        public byte ModuleID;
        public byte Arg;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL2ToL3ConnectEvent lhs, MsgModuleL2ToL3ConnectEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL2ToL3ConnectEvent lhs, MsgModuleL2ToL3ConnectEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Compares ModuleID and Arg after requiring the same type and base equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL2ToL3ConnectEvent rhs = obj as MsgModuleL2ToL3ConnectEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL2ToL3ConnectEvent e = (MsgModuleL2ToL3ConnectEvent)obj;
            if (ModuleID != e.ModuleID) return false;
            if (Arg != e.Arg) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// ModuleID 3 and Arg 1 serialize as
        /// &lt;ModuleID&gt;3&lt;/ModuleID&gt;&lt;Arg&gt;1&lt;/Arg&gt;.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("ModuleID", Convert.ToString(ModuleID));
            xmlWriter.WriteElementString("Arg", Convert.ToString(Arg));
        }

        /// <summary>
        /// Restores both bytes from the elements of the same names.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            ModuleID = GetElementAsByte(sXML, "ModuleID");
            Arg = GetElementAsByte(sXML, "Arg");
        }
        #endregion Serialization
    }
    #endregion L2 to L3 Connect

    #region L2 to L3 Message
    /// <summary>
    /// Message with Addr and L3Info whose properties use the same element names as
    /// MsgModuleL3ToL2InfoEvent; SerializeProperties writes nothing that tells the two apart.
    /// </summary>
    public class MsgModuleL2ToL3InfoEvent : BaseMessage
    {
        public Int32 Addr;
        public byte[] L3Info;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL2ToL3InfoEvent lhs, MsgModuleL2ToL3InfoEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL2ToL3InfoEvent lhs, MsgModuleL2ToL3InfoEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Addr must match, then L3Info must be null on both sides or equal in length and in every
        /// byte.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL2ToL3InfoEvent rhs = obj as MsgModuleL2ToL3InfoEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL2ToL3InfoEvent e = (MsgModuleL2ToL3InfoEvent)obj;
            if (Addr != e.Addr) return false;
            // Rejects the case where exactly one side's array is null; both null falls through as
            // equal.
            if (L3Info == null && e.L3Info != null || L3Info != null && e.L3Info == null) return false;
            else if (L3Info != null && e.L3Info != null)
            {
                if (L3Info.Length != e.L3Info.Length) return false;

                for (int j = 0; j < L3Info.Length; j++)
                {
                    if (L3Info[j] != e.L3Info[j]) return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// One Addr element followed by an L3Info element for each byte, in array order.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("Addr", Convert.ToString(Addr));
            if (L3Info != null)
            {
                foreach (byte el in L3Info)
                {
                    xmlWriter.WriteElementString("L3Info", Convert.ToString(el));
                }
            }
        }

        /// <summary>
        /// Reads Addr, then builds L3Info from every L3Info element found by scanning from position
        /// 0.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int ind;
            string sPropVal = "";
            ArrayList lst = new ArrayList();

            #region L3Info - Array
            Addr = GetElementAsInt(sXML, "Addr");
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "L3Info", ref ind);
            // The scan stops at the first empty string from GetElement, so the number of bytes
            // read is the number of non-empty matches before that.
            while (sPropVal != "")
            {
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "L3Info", ref ind);
            }
            // If nothing was collected, L3Info keeps its existing value instead of becoming an
            // empty array.
            if (lst.Count > 0)
            {
                L3Info = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    L3Info[i] = (byte)lst[i];
                }
            }
            #endregion L3Info - Array

        }
        #endregion Serialization
    }

    #endregion L2 to L3 Message

    #region L3 to L2 Message
    /// <summary>
    /// Message pairing a byte ModuleID with an optional L3Info byte array. Unlike the Addr
    /// variants, the identifier is a byte and is read with GetElementAsByte.
    /// </summary>
    public class MsgModuleL3InfoEvent : BaseMessage
    {
        public byte ModuleID;
        public byte[] L3Info;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgModuleL3InfoEvent lhs, MsgModuleL3InfoEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgModuleL3InfoEvent lhs, MsgModuleL3InfoEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Compares ModuleID, then L3Info by null state, length and each byte.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgModuleL3InfoEvent rhs = obj as MsgModuleL3InfoEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgModuleL3InfoEvent e = (MsgModuleL3InfoEvent)obj;
            if (ModuleID != e.ModuleID) return false;
            // && binds tighter than ||, so this returns false only when exactly one array is null.
            if (L3Info == null && e.L3Info != null || L3Info != null && e.L3Info == null) return false;
            else if (L3Info != null && e.L3Info != null)
            {
                if (L3Info.Length != e.L3Info.Length) return false;

                for (int j = 0; j < L3Info.Length; j++)
                {
                    if (L3Info[j] != e.L3Info[j]) return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// ModuleID 2 with L3Info {5, 6} gives
        /// &lt;ModuleID&gt;2&lt;/ModuleID&gt;&lt;L3Info&gt;5&lt;/L3Info&gt;&lt;L3Info&gt;6&lt;/L3Info&gt;.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("ModuleID", Convert.ToString(ModuleID));
            if (L3Info != null)
            {
                foreach (byte el in L3Info)
                {
                    xmlWriter.WriteElementString("L3Info", Convert.ToString(el));
                }
            }
        }

        /// <summary>
        /// ModuleID is read first, then the L3Info elements are gathered into a list and copied to
        /// a new array if any were found.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int ind;
            string sPropVal = "";
            ArrayList lst = new ArrayList();

            #region L3Info - Array
            ModuleID = GetElementAsByte(sXML, "ModuleID");
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "L3Info", ref ind);
            while (sPropVal != "")
            {
                // Text that is not a number in 0 to 255 throws here, after ModuleID has already
                // been set.
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "L3Info", ref ind);
            }
            if (lst.Count > 0)
            {
                L3Info = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    L3Info[i] = (byte)lst[i];
                }
            }
            #endregion L3Info - Array

        }
        #endregion Serialization
    }

    #endregion L3 to L2 Message

    #region PowerManager
    #region Connect
    /// <summary>
    /// Message with an Int32 addr, four optional byte arrays and an Int32 state. Equality and
    /// serialization both handle the fields in the order addr, power_low, power_cons, power_save,
    /// power_typ, state.
    /// </summary>
    public class MsgPowerManagerConnectRequestEvent : BaseMessage
    {
        public Int32 addr;
        public byte[] power_low;
        public byte[] power_cons;
        public byte[] power_save;
        public byte[] power_typ;
        public Int32 state;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgPowerManagerConnectRequestEvent lhs, MsgPowerManagerConnectRequestEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgPowerManagerConnectRequestEvent lhs, MsgPowerManagerConnectRequestEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Checks the fields in declaration order and returns at the first difference. Each array
        /// must be null on both sides or match in length and bytes, so one null power_cons against
        /// an empty one already makes the events unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgPowerManagerConnectRequestEvent rhs = obj as MsgPowerManagerConnectRequestEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgPowerManagerConnectRequestEvent e = (MsgPowerManagerConnectRequestEvent)obj;
            if (addr != e.addr) return false;
            if (power_low == null && e.power_low != null || power_low != null && e.power_low == null) return false;
            else if (power_low != null && e.power_low != null)
            {
                if (power_low.Length != e.power_low.Length) return false;

                for (int j = 0; j < power_low.Length; j++)
                {
                    if (power_low[j] != e.power_low[j]) return false;
                }
            }
            // Same null, length and per-byte rule as power_low; only reached when addr and
            // power_low already match.
            if (power_cons == null && e.power_cons != null || power_cons != null && e.power_cons == null) return false;
            else if (power_cons != null && e.power_cons != null)
            {
                if (power_cons.Length != e.power_cons.Length) return false;

                for (int j = 0; j < power_cons.Length; j++)
                {
                    if (power_cons[j] != e.power_cons[j]) return false;
                }
            }
            if (power_save == null && e.power_save != null || power_save != null && e.power_save == null) return false;
            else if (power_save != null && e.power_save != null)
            {
                if (power_save.Length != e.power_save.Length) return false;

                for (int j = 0; j < power_save.Length; j++)
                {
                    if (power_save[j] != e.power_save[j]) return false;
                }
            }
            // power_typ follows the same rule; state is compared only after all four arrays pass.
            if (power_typ == null && e.power_typ != null || power_typ != null && e.power_typ == null) return false;
            else if (power_typ != null && e.power_typ != null)
            {
                if (power_typ.Length != e.power_typ.Length) return false;

                for (int j = 0; j < power_typ.Length; j++)
                {
                    if (power_typ[j] != e.power_typ[j]) return false;
                }
            }
            if (state != e.state) return false;

            return true;
        }

        /// <summary>
        /// None of the six fields affects the hash, which comes from the base class.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes addr, then each non-null array as repeated elements named after the field, then
        /// state. addr 1, power_low {9}, power_typ {2, 3}, state 0 with the other arrays null gives
        /// addr, one power_low, two power_typ, then state elements.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
            if (power_low != null)
            {
                foreach (byte el in power_low)
                {
                    xmlWriter.WriteElementString("power_low", Convert.ToString(el));
                }
            }
            if (power_cons != null)
            {
                foreach (byte el in power_cons)
                {
                    xmlWriter.WriteElementString("power_cons", Convert.ToString(el));
                }
            }
            if (power_save != null)
            {
                foreach (byte el in power_save)
                {
                    xmlWriter.WriteElementString("power_save", Convert.ToString(el));
                }
            }
            if (power_typ != null)
            {
                foreach (byte el in power_typ)
                {
                    xmlWriter.WriteElementString("power_typ", Convert.ToString(el));
                }
            }
            xmlWriter.WriteElementString("state", Convert.ToString(state));
        }

        /// <summary>
        /// Reads addr, then the four arrays one after another, each with its own scan and copy, and
        /// reads state last.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int ind;
            string sPropVal = "";
            ArrayList lst = new ArrayList();

            #region power_low - Array
            addr = GetElementAsInt(sXML, "addr");
            // Each array scan starts again from position 0, so the search position reached for one
            // element name never carries into the next.
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "power_low", ref ind);
            // Ends on the first empty string from GetElement; a parse failure inside throws and
            // leaves the later arrays and state unread.
            while (sPropVal != "")
            {
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "power_low", ref ind);
            }
            // An absent power_low keeps its previous value; on a new instance that is null.
            if (lst.Count > 0)
            {
                power_low = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    power_low[i] = (byte)lst[i];
                }
            }
            #endregion power_low - Array

            #region power_cons - Array
            ind = 0;
            // Here Clear matters: the list still holds the power_low bytes, and without it they
            // would be copied into power_cons.
            lst.Clear();
            sPropVal = GetElement(sXML, "power_cons", ref ind);
            while (sPropVal != "")
            {
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "power_cons", ref ind);
            }
            // power_cons is assigned only when at least one power_cons element was found.
            if (lst.Count > 0)
            {
                power_cons = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    power_cons[i] = (byte)lst[i];
                }
            }
            #endregion power_cons - Array

            #region power_save - Array
            // ind is reset and the list is emptied before power_save, for the same reasons as for
            // power_cons.
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "power_save", ref ind);
            while (sPropVal != "")
            {
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "power_save", ref ind);
            }
            if (lst.Count > 0)
            {
                power_save = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    power_save[i] = (byte)lst[i];
                }
            }
            #endregion power_save - Array

            #region power_typ - Array
            // The last array scan again starts at position 0 with an empty list, so power_typ
            // holds only bytes from power_typ elements.
            ind = 0;
            lst.Clear();
            sPropVal = GetElement(sXML, "power_typ", ref ind);
            while (sPropVal != "")
            {
                byte el = Convert.ToByte(sPropVal);
                lst.Add(el);
                sPropVal = GetElement(sXML, "power_typ", ref ind);
            }
            if (lst.Count > 0)
            {
                power_typ = new byte[lst.Count];
                for (int i = 0; i < lst.Count; i++)
                {
                    power_typ[i] = (byte)lst[i];
                }
            }
            #endregion power_typ - Array
            // state is read last, after all four array scans have finished.
            state = GetElementAsInt(sXML, "state");

        }
        #endregion Serialization
    }
    #endregion Connect

    #region Disconnect
    /// <summary>
    /// Message carrying only an Int32 addr, spelled in lower case to match its XML element name.
    /// </summary>
    public class MsgPowerManagerDisconnectEvent : BaseMessage
    {
        public Int32 addr;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgPowerManagerDisconnectEvent lhs, MsgPowerManagerDisconnectEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgPowerManagerDisconnectEvent lhs, MsgPowerManagerDisconnectEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Returns true only for the same type, with base.Equals true and an equal addr.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgPowerManagerDisconnectEvent rhs = obj as MsgPowerManagerDisconnectEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgPowerManagerDisconnectEvent e = (MsgPowerManagerDisconnectEvent)obj;
            if (addr != e.addr) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes addr as a single element, for example &lt;addr&gt;8&lt;/addr&gt;.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
        }

        /// <summary>
        /// Reads addr back using the same lower-case element name that SerializeProperties writes.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            addr = GetElementAsInt(sXML, "addr");
        }
        #endregion Serialization
    }
    #endregion Disconnect

    #region Active
    /// <summary>
    /// Message holding only addr, with the same field and XML name as
    /// MsgPowerManagerDisconnectEvent but a distinct type, so the two never compare equal.
    /// </summary>
    public class MsgPowerManagerActiveEvent : BaseMessage
    {
        public Int32 addr;

        #region Equals,Inequals,GetHashCode

        public static bool operator ==(MsgPowerManagerActiveEvent lhs, MsgPowerManagerActiveEvent rhs)
        {
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null))
            {
                if (Object.ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            // Check for null on right side.
            if ((object)rhs == null) return false;

            return lhs.Equals(rhs);
        }

        public static bool operator !=(MsgPowerManagerActiveEvent lhs, MsgPowerManagerActiveEvent rhs) { return !(lhs == rhs); }

        /// <summary>
        /// Equal only for the same type, with base.Equals true and a matching addr.
        /// </summary>
        public override bool Equals(object obj)
        {
            MsgPowerManagerActiveEvent rhs = obj as MsgPowerManagerActiveEvent;
            if ((object)rhs == null) return false;

            if (!base.Equals(obj)) return false;

            MsgPowerManagerActiveEvent e = (MsgPowerManagerActiveEvent)obj;
            if (addr != e.addr) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion Equals,Inequals,GetHashCode

        #region Serialization

        /// <summary>
        /// Writes the single addr element in decimal text.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
        }

        /// <summary>
        /// Restores addr from the addr element through the Int32 helper.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            addr = GetElementAsInt(sXML, "addr");
        }
        #endregion Serialization
    }
    #endregion Active
    #endregion PowerManager
}
