/*
 * Defines power manager event messages: low-power, keep-alive-mode, ready and power-status events,
 * each addressed by an integer addr. The first three follow the scalar pattern of the other
 * message types. The power-status event also carries four byte arrays, each serialized as repeated
 * XML elements sharing one name and rebuilt by scanning the XML for successive matches. Its Equals
 * checks each array by null-ness, then length, then element by element. Two status events are
 * therefore equal only when all four arrays agree, along with addr, state and the base fields.
 * Hash codes come from the base class only.
 */
using System;
using System.Windows;
using System.Net.Sockets;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using Galdevia.UCA.Logger;
namespace SparkManager
{
    /// <summary>
    /// Carries only the address of the unit reporting low power.
    /// </summary>
    public class MsgPowerManagerLowEvent : BaseMessage
    {
        public int addr;
        public static Boolean operator ==(MsgPowerManagerLowEvent lhs, MsgPowerManagerLowEvent rhs)
        {
            // Casting to Object keeps these null checks from re-entering this operator. Two nulls
            // compare equal, and exactly one null compares unequal.
            if (((Object)lhs == null) && ((Object)rhs == null))
            {
                return true;
            }
            else if (((Object)lhs == null) || ((Object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static Boolean operator !=(MsgPowerManagerLowEvent lhs, MsgPowerManagerLowEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            MsgPowerManagerLowEvent temp = obj as MsgPowerManagerLowEvent;

            if (temp == null)
            {
                return false;
            }
            else if (!base.Equals(obj))
            {
                return false;
            }
            else
            {
                MsgPowerManagerLowEvent rhs = (MsgPowerManagerLowEvent)obj;
                if (addr != rhs.addr)
                {
                    return false;
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
        }
        public override void DeserializeProperties(string sXML)
        {
            addr = GetElementAsInt(sXML, "addr");
        }
    }

    /// <summary>
    /// Adds a single info byte to the address.
    /// </summary>
    public class MsgPowerManagerKeepAliveModeEvent : BaseMessage
    {
        public int addr;
        public Byte info;
        public static Boolean operator ==(MsgPowerManagerKeepAliveModeEvent lhs, MsgPowerManagerKeepAliveModeEvent rhs)
        {
            if (((Object)lhs == null) && ((Object)rhs == null))
            {
                return true;
            }
            else if (((Object)lhs == null) || ((Object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static Boolean operator !=(MsgPowerManagerKeepAliveModeEvent lhs, MsgPowerManagerKeepAliveModeEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            MsgPowerManagerKeepAliveModeEvent temp = obj as MsgPowerManagerKeepAliveModeEvent;

            if (temp == null)
            {
                return false;
            }
            else if (!base.Equals(obj))
            {
                return false;
            }
            else
            {
                MsgPowerManagerKeepAliveModeEvent rhs = (MsgPowerManagerKeepAliveModeEvent)obj;
                if (addr != rhs.addr)
                {
                    return false;
                }
                if (info != rhs.info)
                {
                    return false;
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
            // info is written as decimal text, so 200 becomes <info>200</info>, and
            // GetElementAsByte reads it back.
            xmlWriter.WriteElementString("info", Convert.ToString(info));
        }
        public override void DeserializeProperties(string sXML)
        {
            addr = GetElementAsInt(sXML, "addr");
            info = GetElementAsByte(sXML, "info");
        }
    }

    /// <summary>
    /// Carries only the address of the unit reporting ready.
    /// </summary>
    public class MsgPowerManagerReadyEvent : BaseMessage
    {
        public int addr;
        public static Boolean operator ==(MsgPowerManagerReadyEvent lhs, MsgPowerManagerReadyEvent rhs)
        {
            if (((Object)lhs == null) && ((Object)rhs == null))
            {
                return true;
            }
            else if (((Object)lhs == null) || ((Object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static Boolean operator !=(MsgPowerManagerReadyEvent lhs, MsgPowerManagerReadyEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            MsgPowerManagerReadyEvent temp = obj as MsgPowerManagerReadyEvent;

            if (temp == null)
            {
                return false;
            }
            else if (!base.Equals(obj))
            {
                return false;
            }
            else
            {
                MsgPowerManagerReadyEvent rhs = (MsgPowerManagerReadyEvent)obj;
                if (addr != rhs.addr)
                {
                    return false;
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
        }
        public override void DeserializeProperties(string sXML)
        {
            addr = GetElementAsInt(sXML, "addr");
        }
    }

    /// <summary>
    /// Reports power data for one address as four byte sequences plus an integer state.
    /// </summary>
    public class MsgPowerManagerPowerStatusEvent : BaseMessage
    {
        public int addr;
        public Byte[] power_low;
        public Byte[] power_cons;
        public Byte[] power_save;
        public Byte[] power_typ;
        public int state;
        public static Boolean operator ==(MsgPowerManagerPowerStatusEvent lhs, MsgPowerManagerPowerStatusEvent rhs)
        {
            if (((Object)lhs == null) && ((Object)rhs == null))
            {
                return true;
            }
            else if (((Object)lhs == null) || ((Object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }
        public static Boolean operator !=(MsgPowerManagerPowerStatusEvent lhs, MsgPowerManagerPowerStatusEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            MsgPowerManagerPowerStatusEvent temp = obj as MsgPowerManagerPowerStatusEvent;

            if (temp == null)
            {
                return false;
            }
            else if (!base.Equals(obj))
            {
                return false;
            }
            else
            {
                MsgPowerManagerPowerStatusEvent rhs = (MsgPowerManagerPowerStatusEvent)obj;
                if (addr != rhs.addr)
                {
                    return false;
                }
                // Rejects the case where exactly one side is null. && binds tighter than ||, so
                // the test reads as (this is null and the other is set) or (this is set and the
                // other is null). Both null passes and skips the content check below.
                if ((power_low == null) && (rhs.power_low != null)||(power_low != null)&&(rhs.power_low==null))
                {
                    return false;
                    }
                if ((power_low != null) && (rhs.power_low != null))
                {
                    // Arrays of different lengths are unequal before any element is read, which
                    // also keeps the index loop inside rhs's bounds.
                    if (power_low.Length != rhs.power_low.Length)
                    {
                        return false;
                    }
                    // For example, {1,2,3} against {1,2,4} passes the length check and returns
                    // false at index 2.
                    for(int i=0;i<power_low.Length;i++)
                    {
                        if (power_low[i] != rhs.power_low[i])
                            return false;
                    }
                }
                // power_cons, power_save and power_typ each go through the same null, length and
                // element checks as power_low, in that order.
                if ((power_cons == null) && (rhs.power_cons != null)||(power_cons != null)&&(rhs.power_cons==null))
                {
                    return false;
                    }
                if ((power_cons != null) && (rhs.power_cons != null))
                {
                    if (power_cons.Length != rhs.power_cons.Length)
                    {
                        return false;
                    }
                    for(int i=0;i<power_cons.Length;i++)
                    {
                        if (power_cons[i] != rhs.power_cons[i])
                            return false;
                    }
                }
                if ((power_save == null) && (rhs.power_save != null)||(power_save != null)&&(rhs.power_save==null))
                {
                    return false;
                    }
                if ((power_save != null) && (rhs.power_save != null))
                {
                    if (power_save.Length != rhs.power_save.Length)
                    {
                        return false;
                    }
                    for(int i=0;i<power_save.Length;i++)
                    {
                        if (power_save[i] != rhs.power_save[i])
                            return false;
                    }
                }
                if ((power_typ == null) && (rhs.power_typ != null)||(power_typ != null)&&(rhs.power_typ==null))
                {
                    return false;
                    }
                if ((power_typ != null) && (rhs.power_typ != null))
                {
                    if (power_typ.Length != rhs.power_typ.Length)
                    {
                        return false;
                    }
                    for(int i=0;i<power_typ.Length;i++)
                    {
                        if (power_typ[i] != rhs.power_typ[i])
                            return false;
                    }
                }
                // state is compared only after all four arrays match.
                if (state != rhs.state)
                {
                    return false;
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            // The arrays do not feed the hash, so events differing only in array contents share a
            // hash code.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
            // Each byte becomes its own element, so {3, 7} writes
            // <power_low>3</power_low><power_low>7</power_low>. A null or empty array writes
            // nothing, and the reader then leaves the field unassigned. An empty array therefore
            // comes back as null, which Equals treats as different from an empty array.
            if (power_low != null)
            {
                foreach (Byte item in power_low)
                {
                    xmlWriter.WriteElementString("power_low", Convert.ToString(item));
                }
            }
            if (power_cons != null)
            {
                foreach (Byte item in power_cons)
                {
                    xmlWriter.WriteElementString("power_cons", Convert.ToString(item));
                }
            }
            if (power_save != null)
            {
                foreach (Byte item in power_save)
                {
                    xmlWriter.WriteElementString("power_save", Convert.ToString(item));
                }
            }
            if (power_typ != null)
            {
                foreach (Byte item in power_typ)
                {
                    xmlWriter.WriteElementString("power_typ", Convert.ToString(item));
                }
            }
            // state follows the four arrays, and readers find it by name rather than by position.
            xmlWriter.WriteElementString("state", Convert.ToString(state));
        }
        public override void DeserializeProperties(string sXML)
        {
            // offset is the scan cursor shared with GetElement through ref, and list collects the
            // bytes of the array currently being read.
            int offset;
            string str = "";
            ArrayList list = new ArrayList();
            addr = GetElementAsInt(sXML, "addr");
            // Each array scan resets offset to 0 and clears the list. Values from one array never
            // leak into the next, and the four scans do not depend on each other's order.
            offset = 0;
            list.Clear();
            // GetElement advances offset past each match, and the loop ends when it returns an
            // empty string. The list holds exactly the values read before the first empty result.
            str = GetElement(sXML, "power_low", ref offset);
            while (str != "")
            {
                // Convert.ToByte throws FormatException for non-numeric text and OverflowException
                // for values outside 0 to 255, for example "256".
                Byte obj = Convert.ToByte(str);
                list.Add(obj);
                str = GetElement(sXML, "power_low", ref offset);
            }
            // With no matches, the field keeps its existing value, which is null on a freshly
            // created object, instead of becoming an empty array.
            if (list.Count > 0)
            {
                power_low = new Byte[list.Count];
                for(int i=0;i<list.Count;i++)
                {
                    // ArrayList stores the bytes boxed, and Convert.ToByte turns each back into a
                    // Byte in the new array, preserving document order.
                    power_low[i] = Convert.ToByte(list[i]);
                }
            }            offset = 0;
            list.Clear();
            // Same scan as power_low, restarted from the top of the XML.
            str = GetElement(sXML, "power_cons", ref offset);
            while (str != "")
            {
                Byte obj = Convert.ToByte(str);
                list.Add(obj);
                str = GetElement(sXML, "power_cons", ref offset);
            }
            if (list.Count > 0)
            {
                power_cons = new Byte[list.Count];
                for(int i=0;i<list.Count;i++)
                {
                    power_cons[i] = Convert.ToByte(list[i]);
                }
            }            offset = 0;
            list.Clear();
            // Same scan for power_save, again starting from offset 0 with an emptied list.
            str = GetElement(sXML, "power_save", ref offset);
            while (str != "")
            {
                Byte obj = Convert.ToByte(str);
                list.Add(obj);
                str = GetElement(sXML, "power_save", ref offset);
            }
            if (list.Count > 0)
            {
                power_save = new Byte[list.Count];
                for(int i=0;i<list.Count;i++)
                {
                    power_save[i] = Convert.ToByte(list[i]);
                }
            }            offset = 0;
            list.Clear();
            // Same scan for power_typ. The state read that follows needs no offset because
            // GetElementAsInt looks it up by name.
            str = GetElement(sXML, "power_typ", ref offset);
            while (str != "")
            {
                Byte obj = Convert.ToByte(str);
                list.Add(obj);
                str = GetElement(sXML, "power_typ", ref offset);
            }
            if (list.Count > 0)
            {
                power_typ = new Byte[list.Count];
                for(int i=0;i<list.Count;i++)
                {
                    power_typ[i] = Convert.ToByte(list[i]);
                }
            }            state = GetElementAsInt(sXML, "state");
        }
    }
}
