/*
 * Defines the message types exchanged with a module driver: debug, button-activate, LED-state,
 * module connect, module disconnect and line-activate events, plus a field-less controller search
 * request. Every type follows one pattern. Null-tolerant == and != defer to Equals. Equals
 * requires the same runtime type and base equality before comparing its own fields in declaration
 * order. GetHashCode is taken from the base class. Event fields travel as XML child elements,
 * written in SerializeProperties and read back under the same names through the inherited
 * GetElement, GetElementAsInt and GetElementAsBool helpers, so each writer and reader pair must
 * use identical names.
 */
using System;
using System.Windows;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Serialization;
using Galdevia.UCA.Logger;
namespace SparkManager
{
    /// <summary>
    /// Holds one integer address, serialized as the addr element.
    /// </summary>
    public class MsgModuleDriverDebugEvent : BaseMessage
    {
        public int addr;
        /// <summary>
        /// The Object casts make these null tests reference checks, avoiding a recursive call to
        /// this operator.
        /// </summary>
        public static Boolean operator ==(MsgModuleDriverDebugEvent lhs, MsgModuleDriverDebugEvent rhs)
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
        public static Boolean operator !=(MsgModuleDriverDebugEvent lhs, MsgModuleDriverDebugEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            // The as cast yields null for any other class, so an instance of a different event
            // type never compares equal, even with identical field values.
            MsgModuleDriverDebugEvent temp = obj as MsgModuleDriverDebugEvent;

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
                MsgModuleDriverDebugEvent rhs = (MsgModuleDriverDebugEvent)obj;
                if (addr != rhs.addr)
                {
                    return false;
                }
                return true;
            }
        }

        public override int GetHashCode()
        {
            // Only base state feeds the hash, so events differing only in addr collide, while
            // equal events still hash alike through their equal base parts.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Convert.ToString writes addr as decimal text, so 4660 becomes <addr>4660</addr>,
            // which GetElementAsInt in DeserializeProperties parses back.
            xmlWriter.WriteElementString("addr", Convert.ToString(addr));
        }
        public override void DeserializeProperties(string sXML)
        {
            addr = GetElementAsInt(sXML, "addr");
        }
    }

    /// <summary>
    /// Pairs an integer button identifier with a free-text button type; both fields take part in
    /// equality and serialization.
    /// </summary>
    public class SendSBMButtonActivateEvent : BaseMessage
    {
        public int buttonId;
        public String buttonType;
        public static Boolean operator ==(SendSBMButtonActivateEvent lhs, SendSBMButtonActivateEvent rhs)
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
        public static Boolean operator !=(SendSBMButtonActivateEvent lhs, SendSBMButtonActivateEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            SendSBMButtonActivateEvent temp = obj as SendSBMButtonActivateEvent;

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
                SendSBMButtonActivateEvent rhs = (SendSBMButtonActivateEvent)obj;
                if (buttonId != rhs.buttonId)
                {
                    return false;
                }
                // String comparison is by value: two null types match, while null and empty text
                // do not.
                if (buttonType != rhs.buttonType)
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
            xmlWriter.WriteElementString("buttonId", Convert.ToString(buttonId));
            // buttonType is written as is, while buttonId goes through Convert.ToString to become
            // decimal text.
            xmlWriter.WriteElementString("buttonType", buttonType);
        }
        public override void DeserializeProperties(string sXML)
        {
            buttonId = GetElementAsInt(sXML, "buttonId");
            buttonType = GetElement(sXML, "buttonType");
        }
    }

    /// <summary>
    /// Carries a button's LED state and icon as integers plus an updateAll flag. All four fields
    /// must match for two events to be equal.
    /// </summary>
    public class SendSBMLedStateEvent : BaseMessage
    {
        public int buttonId;
        public int buttonLEDState;
        public int buttonIcon;
        public Boolean updateAll;
        public static Boolean operator ==(SendSBMLedStateEvent lhs, SendSBMLedStateEvent rhs)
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
        public static Boolean operator !=(SendSBMLedStateEvent lhs, SendSBMLedStateEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            SendSBMLedStateEvent temp = obj as SendSBMLedStateEvent;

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
                SendSBMLedStateEvent rhs = (SendSBMLedStateEvent)obj;
                // Fields are compared in declaration order, and the first mismatch returns false,
                // so later fields are not examined.
                if (buttonId != rhs.buttonId)
                {
                    return false;
                }
                if (buttonLEDState != rhs.buttonLEDState)
                {
                    return false;
                }
                if (buttonIcon != rhs.buttonIcon)
                {
                    return false;
                }
                if (updateAll != rhs.updateAll)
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
            xmlWriter.WriteElementString("buttonId", Convert.ToString(buttonId));
            xmlWriter.WriteElementString("buttonLEDState", Convert.ToString(buttonLEDState));
            xmlWriter.WriteElementString("buttonIcon", Convert.ToString(buttonIcon));
            // The boolean is written through the inherited WriteBoolElement rather than
            // Convert.ToString, and DeserializeProperties reads it back with the matching
            // GetElementAsBool.
            WriteBoolElement(xmlWriter, "updateAll", updateAll);
        }
        public override void DeserializeProperties(string sXML)
        {
            buttonId = GetElementAsInt(sXML, "buttonId");
            buttonLEDState = GetElementAsInt(sXML, "buttonLEDState");
            buttonIcon = GetElementAsInt(sXML, "buttonIcon");
            updateAll = GetElementAsBool(sXML, "updateAll");
        }
    }

    /// <summary>
    /// Carries the integer ID of the module that connected.
    /// </summary>
    public class ModuleConnectEvent : BaseMessage
    {
        public int moduleID;
        public static Boolean operator ==(ModuleConnectEvent lhs, ModuleConnectEvent rhs)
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
        public static Boolean operator !=(ModuleConnectEvent lhs, ModuleConnectEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            ModuleConnectEvent temp = obj as ModuleConnectEvent;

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
                ModuleConnectEvent rhs = (ModuleConnectEvent)obj;
                if (moduleID != rhs.moduleID)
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
            xmlWriter.WriteElementString("moduleID", Convert.ToString(moduleID));
        }
        public override void DeserializeProperties(string sXML)
        {
            moduleID = GetElementAsInt(sXML, "moduleID");
        }
    }

    /// <summary>
    /// Shares the single moduleID field and element name with ModuleConnectEvent, so only the
    /// runtime type tells the two apart. Because of the as cast in Equals, a connect event never
    /// equals a disconnect event for the same module.
    /// </summary>
    public class ModuleDisconnectEvent : BaseMessage
    {
        public int moduleID;
        public static Boolean operator ==(ModuleDisconnectEvent lhs, ModuleDisconnectEvent rhs)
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
        public static Boolean operator !=(ModuleDisconnectEvent lhs, ModuleDisconnectEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            ModuleDisconnectEvent temp = obj as ModuleDisconnectEvent;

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
                ModuleDisconnectEvent rhs = (ModuleDisconnectEvent)obj;
                if (moduleID != rhs.moduleID)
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
            xmlWriter.WriteElementString("moduleID", Convert.ToString(moduleID));
        }
        public override void DeserializeProperties(string sXML)
        {
            moduleID = GetElementAsInt(sXML, "moduleID");
        }
    }

    /// <summary>
    /// Identifies a line by integer ID.
    /// </summary>
    public class ActivateLineEvent : BaseMessage
    {
        public int lineId;
        public static Boolean operator ==(ActivateLineEvent lhs, ActivateLineEvent rhs)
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
        public static Boolean operator !=(ActivateLineEvent lhs, ActivateLineEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            ActivateLineEvent temp = obj as ActivateLineEvent;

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
                ActivateLineEvent rhs = (ActivateLineEvent)obj;
                if (lineId != rhs.lineId)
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
            // lineId goes out as decimal text, so 2 becomes <lineId>2</lineId>, and the matching
            // name is parsed back below.
            xmlWriter.WriteElementString("lineId", Convert.ToString(lineId));
        }
        public override void DeserializeProperties(string sXML)
        {
            lineId = GetElementAsInt(sXML, "lineId");
        }
    }

    /// <summary>
    /// Has no fields and no SerializeProperties override. Two instances are equal whenever both are
    /// ControllerSearchRequest and base equality holds.
    /// </summary>
    public class ControllerSearchRequest : BaseRequest
    {
        public static Boolean operator ==(ControllerSearchRequest lhs, ControllerSearchRequest rhs)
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
        public static Boolean operator !=(ControllerSearchRequest lhs, ControllerSearchRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            ControllerSearchRequest temp = obj as ControllerSearchRequest;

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
                ControllerSearchRequest rhs = (ControllerSearchRequest)obj;
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
