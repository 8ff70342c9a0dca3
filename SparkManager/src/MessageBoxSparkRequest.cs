/*
 * Request and response pair for showing a message box and returning the user's choice.
 * MessageBoxRequest holds text fields, enum settings and three optional integers (priority,
 * timeout, identifier). Each optional integer is paired with a Specified flag that decides whether
 * it is written to XML, and on read the flag records whether the element could be read. Enum
 * fields travel as names through each enum holder's GetNameFromType and GetTypeFromName.
 * MessageBoxResponse returns the result and an optional identifier in the same way, and both types
 * compare by value after the base check.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class MessageBoxRequest : BaseRequest
    {
        public string text;
        public string titleText;
        public string subTitleText;
        public string infoTitleText;
        public string promptText;
        public MessageBoxType.TYPE type;
        /// <summary>
        /// Defaults to 5, but while prioritySpecified is false the value is not written, so the
        /// default only matters in memory.
        /// </summary>
        public int priority = 5;
        /// <summary>
        /// Governs whether priority goes into the XML; DeserializeProperties overwrites it with
        /// whether the priority element could be read.
        /// </summary>
        public bool prioritySpecified;        
        public int timeout;
        public bool timeoutSpecified;
        public int identifier;
        public bool identifierSpecified;
        public bool locked = false;
        public MessageBoxResult.TYPE defaultResult;
        public MessageBoxCategory.TYPE category;
        public MessageBoxEnhancedCategory.TYPE EnhancedCategory;
        public MessageBoxTextAlignment.TYPE textAlignment;


        public static bool operator ==(MessageBoxRequest lhs, MessageBoxRequest rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MessageBoxRequest lhs, MessageBoxRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // as yields null for a null or foreign obj, and this type's == operator then returns
            // from its reference checks without calling Equals, so the check does not recurse.
            if (obj as MessageBoxRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            MessageBoxRequest otherObj = (MessageBoxRequest)obj;

            // Check all class specific properties
            if (this.text != otherObj.text) return false;
            if (this.titleText != otherObj.titleText) return false;
            if (this.subTitleText != otherObj.subTitleText) return false;
            if (this.infoTitleText != otherObj.infoTitleText) return false;
            if (this.promptText != otherObj.promptText) return false;
            if (this.type != otherObj.type) return false;
            // Flags are compared as well as values, so two requests with equal priority, one
            // flagged as specified and one not, are unequal.
            if (this.priority != otherObj.priority) return false;
            if (this.prioritySpecified != otherObj.prioritySpecified) return false;
            if (this.timeout != otherObj.timeout) return false;
            if (this.timeoutSpecified != otherObj.timeoutSpecified) return false;
            if (this.identifier != otherObj.identifier) return false;
            if (this.identifierSpecified != otherObj.identifierSpecified) return false;
            if (this.locked != otherObj.locked) return false;
            if (this.defaultResult != otherObj.defaultResult) return false;
            if (this.category != otherObj.category) return false;
            if (this.EnhancedCategory != otherObj.EnhancedCategory) return false;
            if (this.textAlignment != otherObj.textAlignment) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("text", text);
            xmlWriter.WriteElementString("titleText", titleText);
            xmlWriter.WriteElementString("subTitleText", subTitleText);
            xmlWriter.WriteElementString("infoTitleText", infoTitleText);
            xmlWriter.WriteElementString("promptText", promptText);
            // The enum is written as name text, which DeserializeProperties maps back with
            // GetTypeFromName.
            xmlWriter.WriteElementString("type", MessageBoxType.GetNameFromType(type));

            // Optional integers are left out when their flag is false rather than written as zero;
            // for example, priority 5 with prioritySpecified false produces no priority element.
            if (prioritySpecified == true)
            {
                xmlWriter.WriteElementString("priority", Convert.ToString(priority));
            }

            if (timeoutSpecified == true)
            {
                xmlWriter.WriteElementString("timeout", Convert.ToString(timeout));
            }

            if (identifierSpecified == true)
            {
                xmlWriter.WriteElementString("identifier", Convert.ToString(identifier));
            }

            // Booleans go through the shared WriteBoolElement helper, and GetElementAsBool reads
            // them back.
            WriteBoolElement(xmlWriter, "locked", locked);
            xmlWriter.WriteElementString("defaultResult", MessageBoxResult.GetNameFromType(defaultResult));
            xmlWriter.WriteElementString("category", MessageBoxCategory.GetNameFromType(category));
            xmlWriter.WriteElementString("EnhancedCategory", MessageBoxEnhancedCategory.GetNameFromType(EnhancedCategory));
            xmlWriter.WriteElementString("textAlignment", MessageBoxTextAlignment.GetNameFromType(textAlignment));
        }

        public override void DeserializeProperties(string sXML)
        {
            // One flag serves all three optional integers: each call takes it by ref, and its
            // value is copied into the matching Specified field right after that call, before the
            // next one.
            bool success = false;

            text = GetElement(sXML, "text");
            titleText = GetElement(sXML, "titleText");
            subTitleText = GetElement(sXML, "subTitleText");
            infoTitleText = GetElement(sXML, "infoTitleText");
            promptText = GetElement(sXML, "promptText");
            type = MessageBoxType.GetTypeFromName(GetElement(sXML, "type"));

            // The read and the flag assignment must stay paired; moving another GetElementAsInt
            // call between them would store that call's outcome in prioritySpecified.
            priority = GetElementAsInt(sXML, "priority", ref success);
            prioritySpecified = success;

            timeout = GetElementAsInt(sXML, "timeout", ref success);
            timeoutSpecified = success;

            identifier = GetElementAsInt(sXML, "identifier", ref success);
            identifierSpecified = success;

            locked = GetElementAsBool(sXML, "locked");
            defaultResult = MessageBoxResult.GetTypeFromName(GetElement(sXML, "defaultResult"));
            category = MessageBoxCategory.GetTypeFromName(GetElement(sXML, "category"));
            EnhancedCategory = MessageBoxEnhancedCategory.GetTypeFromName(GetElement(sXML, "EnhancedCategory"));
            textAlignment = MessageBoxTextAlignment.GetTypeFromName(GetElement(sXML, "textAlignment"));
        }
    }

    public class MessageBoxResponse : BaseResponse
    {
        public MessageBoxResult.TYPE result;
        public int identifier;
        public bool identifierSpecified;
        
        public static bool operator ==(MessageBoxResponse lhs, MessageBoxResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(MessageBoxResponse lhs, MessageBoxResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as MessageBoxResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            MessageBoxResponse otherObj = (MessageBoxResponse)obj;

            // Check all class specific properties
            if (this.result != otherObj.result) return false;
            if (this.identifier != otherObj.identifier) return false;
            if (this.identifierSpecified != otherObj.identifierSpecified) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("result", MessageBoxResult.GetNameFromType(result));

            // identifier is written only when identifierSpecified is true, the same rule the
            // request uses.
            if (identifierSpecified == true)
            {
                xmlWriter.WriteElementString("identifier", Convert.ToString(identifier));
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // success records whether identifier was read and becomes identifierSpecified, so a
            // response without that element reads back with the flag false.
            bool success = false;

            result = MessageBoxResult.GetTypeFromName(GetElement(sXML, "result"));
            
            identifier = GetElementAsInt(sXML, "identifier", ref success);
            identifierSpecified = success;
        }
    }   
}
