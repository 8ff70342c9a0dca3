/*
 * Defines the response messages and the remaining request messages. BaseResponse carries clientId,
 * requestId, statusCode and reason as header elements. They are written before the subclass
 * elements and read back before DeserializeProperties runs. Each request and response class adds
 * typed == and != operators and an Equals override that chains to its base check, while hashing
 * stays with the serialized-XML hash of the base classes. BlacklistEventsRequest has a repeating
 * element: it writes one eventName element per array entry and collects them back in document
 * order.
 */
using System;
using System.IO;
using System.Xml;

namespace SparkManager
{
    public class BaseResponse : BaseMessage
    {
        /// <summary>
        /// -1 means no client id. It is then left out of the XML, and a missing element reads back
        /// as -1.
        /// </summary>
        public Int32 clientId = -1;
        public Int32 requestId = -1;
        /// <summary>
        /// statusCode starts at 0 and is always written. XML without the element reads back as -1,
        /// through GetElementAsInt.
        /// </summary>
        public Int32 statusCode;
        /// <summary>
        /// reason is always written. A null or empty reason becomes a self-closing element, which
        /// reads back as an empty string.
        /// </summary>
        public string reason;

        /// <summary>
        /// Compares all four header fields, with reason compared by string contents. Subclass
        /// overrides call this first.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is BaseResponse))
            {
                return false;
            }
            else
            {
                BaseResponse left = (BaseResponse)obj;
                if ((left.clientId == clientId) &&
                    (left.requestId == requestId) &&
                    (left.statusCode == statusCode) &&
                    (left.reason == reason))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public static bool operator ==(BaseResponse lhs, BaseResponse rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(BaseResponse lhs, BaseResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Same approach as BaseRequest: the serialized XML, including the root element name and
        /// any subclass body, is hashed as a string.
        /// </summary>
        public override int GetHashCode()
        {
            StringWriter writer = new StringWriter();
            XmlTextWriter xmlWriter = new XmlTextWriter(writer);

            Serialize(xmlWriter);
            xmlWriter.Close();

            return writer.ToString().GetHashCode();
        }

        /// <summary>
        /// Each header value is taken from the first element of that name anywhere in the text,
        /// before the subclass reads its body.
        /// </summary>
        public override void Deserialize(string sXML)
        {
            clientId = GetElementAsInt(sXML, "clientId");
            requestId = GetElementAsInt(sXML, "requestId");
            statusCode = GetElementAsInt(sXML, "statusCode");
            reason = GetElement(sXML, "reason");

            DeserializeProperties(sXML);
        }

        /// <summary>
        /// There is no null check on xmlWriter here, so a null writer fails at the first write
        /// call.
        /// </summary>
        public override void Serialize(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement(null, GetType().Name, m_sSchemaName);
            if (clientId != -1) xmlWriter.WriteElementString("clientId", Convert.ToString(clientId));
            xmlWriter.WriteElementString("requestId", Convert.ToString(requestId));
            xmlWriter.WriteElementString("statusCode", Convert.ToString(statusCode));
            xmlWriter.WriteElementString("reason", reason);
            SerializeProperties(xmlWriter);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
        }
    };

    /// <summary>
    /// Has no fields of its own. Its XML differs from a BaseResponse only in the root element name,
    /// which is this class name.
    /// </summary>
    public class RegisterApplicationResponse : BaseResponse
    {
        public static bool operator ==(RegisterApplicationResponse lhs, RegisterApplicationResponse rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(RegisterApplicationResponse lhs, RegisterApplicationResponse rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Only the base header fields take part, after the type test.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as RegisterApplicationResponse == null) return false;
            if (!base.Equals(obj)) return false;

            RegisterApplicationResponse right = (RegisterApplicationResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    };

    /// <summary>
    /// The body is a single applicationName element, always written. A missing element reads back
    /// as an empty string.
    /// </summary>
    public class UnregisterApplicationRequest : BaseRequest
    {
        public string applicationName;

        public static bool operator ==(UnregisterApplicationRequest lhs, UnregisterApplicationRequest rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(UnregisterApplicationRequest lhs, UnregisterApplicationRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Header ids first, then applicationName by contents.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as UnregisterApplicationRequest == null) return false;
            if (!base.Equals(obj)) return false;

            UnregisterApplicationRequest right = (UnregisterApplicationRequest)obj;

            if (this.applicationName != right.applicationName) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("applicationName", applicationName);
        }

        public override void DeserializeProperties(string sXML)
        {
            applicationName = GetElement(sXML, "applicationName");
        }
    };

    /// <summary>
    /// Like RegisterApplicationResponse, this adds nothing but its own root element name and typed
    /// operators.
    /// </summary>
    public class UnregisterApplicationResponse : BaseResponse
    {
        public static bool operator ==(UnregisterApplicationResponse lhs, UnregisterApplicationResponse rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(UnregisterApplicationResponse lhs, UnregisterApplicationResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as UnregisterApplicationResponse == null) return false;
            if (!base.Equals(obj)) return false;

            UnregisterApplicationResponse right = (UnregisterApplicationResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    };

    /// <summary>
    /// The body is a list of eventName elements, one per array entry.
    /// </summary>
    public class BlacklistEventsRequest : BaseRequest
    {
        /// <summary>
        /// null means no entries, and Serialize writes nothing for it.
        /// </summary>
        public string[] eventName;

        public static bool operator ==(BlacklistEventsRequest lhs, BlacklistEventsRequest rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(BlacklistEventsRequest lhs, BlacklistEventsRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// A null array and an empty array count as different. Otherwise the arrays must have the
        /// same length and match entry by entry in order, by string contents.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as BlacklistEventsRequest == null) return false;
            if (!base.Equals(obj)) return false;

            BlacklistEventsRequest right = (BlacklistEventsRequest)obj;

            // Exactly one side null means unequal.
            if ((this.eventName == null && right.eventName != null) ||
                (this.eventName != null && right.eventName == null))
            {
                return false;
            }
            else
            {
                if ((this.eventName != null) && (right.eventName != null))
                {
                    if (!(this.eventName.Length == right.eventName.Length)) return false;

                    for (int j = 0; j < this.eventName.Length; j++)
                    {
                        if (this.eventName[j] != right.eventName[j]) return false;
                    }
                }

                return true;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes entries in array order. A null or empty entry is written as a self-closing
        /// element.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (eventName != null)
            {
                foreach (string item in eventName)
                {
                    xmlWriter.WriteElementString("eventName", item);
                }
            }
        }

        /// <summary>
        /// Walks the text with the position overload of GetElement, which moves nPos to each
        /// closing tag, and collects values until it returns "". Example:
        /// &lt;eventName&gt;a&lt;/eventName&gt;&lt;eventName&gt;b&lt;/eventName&gt; gives {"a",
        /// "b"}.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int nPos = 0;
            string sInfo = "";
            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

            //deserialize the eventName
            nPos = 0;
            arrayList.Clear();
            sInfo = GetElement(sXML, "eventName", ref nPos);
            while (sInfo != "")
            {
                string EventName = sInfo;
                arrayList.Add(EventName);

                sInfo = GetElement(sXML, "eventName", ref nPos);
            }
            // Only a non-empty result replaces eventName. When no entries are read, eventName
            // keeps whatever it held before the call.
            if (arrayList.Count > 0)
            {
                eventName = new string[arrayList.Count];
                for (int j = 0; j < arrayList.Count; j++)
                {
                    this.eventName[j] = (string)arrayList[j];
                }
            }
        }
    };

    /// <summary>
    /// Has no body of its own; equality and hashing come from BaseResponse.
    /// </summary>
    public class BlacklistEventsResponse : BaseResponse
    {
        public static bool operator ==(BlacklistEventsResponse lhs, BlacklistEventsResponse rhs)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(BlacklistEventsResponse lhs, BlacklistEventsResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as BlacklistEventsResponse == null) return false;
            if (!base.Equals(obj)) return false;

            BlacklistEventsResponse right = (BlacklistEventsResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    };
}
