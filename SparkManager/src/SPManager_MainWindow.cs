/*
 * Defines the message types for a phone display exchange: an event carrying display text, an event
 * carrying an integer reason code for a blocked emergency call, and a request and response pair
 * with no fields of their own. Each type pairs null-tolerant == and != operators with an Equals
 * override. That override checks the runtime type first, then the base class's equality, then the
 * type's own fields. Events write their fields as XML child elements in SerializeProperties and
 * read them back by element name in DeserializeProperties, using helpers inherited from
 * BaseMessage. Hash codes come from the base class alone.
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
    /// Carries one text field; equality and serialization both cover only display on top of the
    /// base fields.
    /// </summary>
    public class PhoneDisplayEvent : BaseMessage
    {
        public String display;
        /// <summary>
        /// Casting to Object makes these null tests plain reference checks, so they don't call back
        /// into this operator. Two nulls are equal, exactly one null is unequal, and otherwise the
        /// result comes from Equals.
        /// </summary>
        public static Boolean operator ==(PhoneDisplayEvent lhs, PhoneDisplayEvent rhs)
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
        public static Boolean operator !=(PhoneDisplayEvent lhs, PhoneDisplayEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            PhoneDisplayEvent temp = obj as PhoneDisplayEvent;

            // temp == null goes through the overloaded operator above, which casts to Object
            // before testing, so this does not recurse. Any argument that is not a
            // PhoneDisplayEvent, including null, returns false here.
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
                PhoneDisplayEvent rhs = (PhoneDisplayEvent)obj;
                // String != compares by value, so two null displays count as equal, and a null
                // display differs from empty text.
                if (display != rhs.display)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Only base state feeds the hash, so events that differ only in display share a hash code.
        /// This still agrees with Equals as long as the base hash agrees with base equality,
        /// because Equals requires base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The element name written here must match the one DeserializeProperties looks up.
            xmlWriter.WriteElementString("display", display);
        }

        public override void DeserializeProperties(string sXML)
        {
            display = GetElement(sXML, "display");
        }
    }

    public class EmergencyCallBlockedNotificationEvent : BaseMessage
    {
        public int reason;
        public static Boolean operator ==(EmergencyCallBlockedNotificationEvent lhs, EmergencyCallBlockedNotificationEvent rhs)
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
        public static Boolean operator !=(EmergencyCallBlockedNotificationEvent lhs, EmergencyCallBlockedNotificationEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            EmergencyCallBlockedNotificationEvent temp = obj as EmergencyCallBlockedNotificationEvent;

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
                EmergencyCallBlockedNotificationEvent rhs = (EmergencyCallBlockedNotificationEvent)obj;
                if (reason != rhs.reason)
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
            // reason is written as decimal text, so 3 becomes <reason>3</reason>, and
            // GetElementAsInt parses it back.
            xmlWriter.WriteElementString("reason", Convert.ToString(reason));
        }
        public override void DeserializeProperties(string sXML)
        {
            reason = GetElementAsInt(sXML, "reason");
        }
    }

    public class PhoneDisplayRequest : BaseRequest
    {
        public static Boolean operator ==(PhoneDisplayRequest lhs, PhoneDisplayRequest rhs)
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
        public static Boolean operator !=(PhoneDisplayRequest lhs, PhoneDisplayRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            // With no fields of its own, equality reduces to this type check plus base equality.
            PhoneDisplayRequest temp = obj as PhoneDisplayRequest;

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
                PhoneDisplayRequest rhs = (PhoneDisplayRequest)obj;
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class PhoneDisplayResponse : BaseResponse
    {
        public static Boolean operator ==(PhoneDisplayResponse lhs, PhoneDisplayResponse rhs)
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
        public static Boolean operator !=(PhoneDisplayResponse lhs, PhoneDisplayResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            // As with the request, a response equals another only when both are
            // PhoneDisplayResponse and the base comparison succeeds.
            PhoneDisplayResponse temp = obj as PhoneDisplayResponse;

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
                PhoneDisplayResponse rhs = (PhoneDisplayResponse)obj;
                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
