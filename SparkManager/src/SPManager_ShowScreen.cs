/*
 * Defines the request and response for showing a screen. The request names a title, prompt and
 * application by integer ID, gives a message box type, and may add a priority, timeout and
 * identifier. The response returns a message box result with an optional identifier. Each optional
 * value has a companion Specified flag, which decides whether SerializeProperties writes the
 * element and is set by DeserializeProperties according to whether the element was found. Enum
 * fields go over the wire as names, converted by the MessageBoxType and MessageBoxResult helpers,
 * and equality compares every field, including values whose flag is false.
 */
using System;
using System.Windows;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Serialization;
using Galdevia.UCA.Logger;
namespace SparkManager
{
    public class PMShowScreenRequest : BaseRequest
    {
        public int titleID;
        public int promptID;
        public int applicationID;
        public MessageBoxType.TYPE type;
        /// <summary>
        /// The initializer 5 lasts only until DeserializeProperties runs, which always assigns
        /// priority from the parsed result whether or not the element was present. Since
        /// prioritySpecified starts false, priority is not written unless a caller sets the flag.
        /// </summary>
        public int priority=5;
        public Boolean prioritySpecified=false;
        public int timeout;
        public Boolean timeoutSpecified=false;
        public int identifier;
        public Boolean identifierSpecified=false;

        public static Boolean operator ==(PMShowScreenRequest lhs, PMShowScreenRequest rhs)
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
        public static Boolean operator !=(PMShowScreenRequest lhs, PMShowScreenRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            PMShowScreenRequest temp = obj as PMShowScreenRequest;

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
                PMShowScreenRequest rhs = (PMShowScreenRequest)obj;
                if (titleID != rhs.titleID)
                {
                    return false;
                }
                if (promptID != rhs.promptID)
                {
                    return false;
                }
                if (applicationID != rhs.applicationID)
                {
                    return false;
                }
                if (type != rhs.type)
                {
                    return false;
                }
                // Values are compared even when their Specified flags are false, so two requests
                // that both omit priority still differ if the unsent numbers differ.
                if (priority != rhs.priority)
                {
                    return false;
                }
                if (prioritySpecified != rhs.prioritySpecified)
                {
                    return false;
                }
                if (timeout != rhs.timeout)
                {
                    return false;
                }
                if (timeoutSpecified != rhs.timeoutSpecified)
                {
                    return false;
                }
                if (identifier != rhs.identifier)
                {
                    return false;
                }
                if (identifierSpecified != rhs.identifierSpecified)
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
            xmlWriter.WriteElementString("titleID", Convert.ToString(titleID));
            xmlWriter.WriteElementString("promptID", Convert.ToString(promptID));
            xmlWriter.WriteElementString("applicationID", Convert.ToString(applicationID));
            // type is written by name, so GetNameFromType here and GetTypeFromName in
            // DeserializeProperties must map the same names.
            xmlWriter.WriteElementString("type", MessageBoxType.GetNameFromType(type));
            // Each optional element is emitted only when its flag is set, so a timeout of 0 with
            // timeoutSpecified true is still written.
            if (prioritySpecified)
            {
            	xmlWriter.WriteElementString("priority", Convert.ToString(priority));
            }
            if (timeoutSpecified)
            {
            	xmlWriter.WriteElementString("timeout", Convert.ToString(timeout));
            }
            if (identifierSpecified)
            {
            	xmlWriter.WriteElementString("identifier", Convert.ToString(identifier));
            }
        }
        public override void DeserializeProperties(string sXML)
        {
            // One flag variable is reused. It is passed by ref to each optional read and copied
            // into that field's Specified member right after the read, before the next call can
            // change it.
            Boolean specified = false;
            titleID = GetElementAsInt(sXML, "titleID");
            promptID = GetElementAsInt(sXML, "promptID");
            applicationID = GetElementAsInt(sXML, "applicationID");
            type = MessageBoxType.GetTypeFromName(GetElement(sXML, "type"));
            priority = GetElementAsInt(sXML, "priority", ref specified);
            prioritySpecified = specified;
            timeout = GetElementAsInt(sXML, "timeout", ref specified);
            timeoutSpecified = specified;
            identifier = GetElementAsInt(sXML, "identifier", ref specified);
            identifierSpecified = specified;
        }
    }

    public class PMShowScreenResponse : BaseResponse
    {
        public MessageBoxResult.TYPE result;
        public int identifier;
        public Boolean identifierSpecified=false;

        public static Boolean operator ==(PMShowScreenResponse lhs, PMShowScreenResponse rhs)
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
        public static Boolean operator !=(PMShowScreenResponse lhs, PMShowScreenResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override Boolean Equals(Object obj)
        {
            PMShowScreenResponse temp = obj as PMShowScreenResponse;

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
                PMShowScreenResponse rhs = (PMShowScreenResponse)obj;
                // result is compared as an enum value, then identifier and its flag, with the same
                // rule that unsent identifiers still count.
                if (result != rhs.result)
                {
                    return false;
                }
                if (identifier != rhs.identifier)
                {
                    return false;
                }
                if (identifierSpecified != rhs.identifierSpecified)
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
            // result travels by name, converted by MessageBoxResult in both directions.
            xmlWriter.WriteElementString("result", MessageBoxResult.GetNameFromType(result));
            if (identifierSpecified)
            {
            	xmlWriter.WriteElementString("identifier", Convert.ToString(identifier));
            }
        }
        public override void DeserializeProperties(string sXML)
        {
            Boolean specified = false;
            result = MessageBoxResult.GetTypeFromName(GetElement(sXML, "result"));
            // identifierSpecified records whether the identifier was present. A response that is
            // read and serialized again writes the identifier only if it came in.
            identifier = GetElementAsInt(sXML, "identifier", ref specified);
            identifierSpecified = specified;
        }
    }
}
