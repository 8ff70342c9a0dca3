/*
 * Defines request and response message pairs for registering, unregistering, reading and setting
 * the text of a named button. Every class follows one pattern. Its == and != are null-safe and
 * hand off to Equals. Equals requires the same type, a true base comparison and matching own
 * fields, and the hash is taken from the base. Classes that have fields override
 * SerializeProperties and DeserializeProperties, writing each field as a named XML element and
 * reading it back by the same name. The register, unregister and set-text responses declare no
 * fields and override neither serialization method.
 */
using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Carries a button name and optional display text; only the text may be left out of the XML.
    /// </summary>
    public class RegisterButtonRequest : BaseRequest
    {
        public String buttonName;
        public String buttonText;

        /// <summary>
        /// Both operands null gives true and exactly one null gives false; Equals is reached only
        /// with two non-null operands, so a null left operand never throws here.
        /// </summary>
        public static bool operator ==(RegisterButtonRequest lhs, RegisterButtonRequest rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(RegisterButtonRequest lhs, RegisterButtonRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Uses the overloaded == with a null right operand, which stops at ReferenceEquals; a
            // null obj, or an object of another type, makes the cast yield null and the method
            // returns false.
            if ((obj as RegisterButtonRequest) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            RegisterButtonRequest msg = (RegisterButtonRequest)obj;

            // String != compares by value and is case-sensitive, and two null names count as
            // equal.
            if (buttonName != msg.buttonName)
            {
                return false;
            }

            if (buttonText != msg.buttonText)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Only the base contributes to the hash; changing buttonName or buttonText does not
            // change it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // buttonName is always written, but buttonText below is skipped when null, so a
            // request without text produces no buttonText element.
            xmlWriter.WriteElementString("buttonName", buttonName);

            if (buttonText != null)
            {
                xmlWriter.WriteElementString("buttonText", buttonText);
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            buttonName = GetElement(sXML, "buttonName");
            // Both fields are read back by the element names SerializeProperties used; when
            // buttonText was skipped, its value is whatever GetElement returns for an absent
            // element.
            buttonText = GetElement(sXML, "buttonText");
        }
    }

    /// <summary>
    /// Has no fields of its own, so two instances are equal whenever they are of this type and
    /// their base parts compare equal.
    /// </summary>
    public class RegisterButtonResponse : BaseResponse
    {
        public static bool operator ==(RegisterButtonResponse lhs, RegisterButtonResponse rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(RegisterButtonResponse lhs, RegisterButtonResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as RegisterButtonResponse) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            RegisterButtonResponse msg = (RegisterButtonResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries only a button name, which is both its sole serialized element and its sole compared
    /// field.
    /// </summary>
    public class UnregisterButtonRequest : BaseRequest
    {
        public String buttonName;

        public static bool operator ==(UnregisterButtonRequest lhs, UnregisterButtonRequest rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(UnregisterButtonRequest lhs, UnregisterButtonRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Same sequence as the register request: type check, then the base comparison, then
            // buttonName.
            if ((obj as UnregisterButtonRequest) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            UnregisterButtonRequest msg = (UnregisterButtonRequest)obj;

            // Beyond the base comparison, two requests with the same buttonName are equal.
            if (buttonName != msg.buttonName)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Written without a null check, unlike the optional text fields elsewhere in this
            // file.
            xmlWriter.WriteElementString("buttonName", buttonName);
        }

        public override void DeserializeProperties(string sXML)
        {
            buttonName = GetElement(sXML, "buttonName");
        }
    }

    /// <summary>
    /// Has no fields and no serialization overrides; equality is the type check plus the base
    /// comparison.
    /// </summary>
    public class UnregisterButtonResponse : BaseResponse
    {
        public static bool operator ==(UnregisterButtonResponse lhs, UnregisterButtonResponse rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(UnregisterButtonResponse lhs, UnregisterButtonResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as UnregisterButtonResponse) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            UnregisterButtonResponse msg = (UnregisterButtonResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Carries only a button name; the text itself travels in the buttonText field of
    /// GetButtonTextResponse.
    /// </summary>
    public class GetButtonTextRequest : BaseRequest
    {
        public String buttonName;

        public static bool operator ==(GetButtonTextRequest lhs, GetButtonTextRequest rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(GetButtonTextRequest lhs, GetButtonTextRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as GetButtonTextRequest) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            GetButtonTextRequest msg = (GetButtonTextRequest)obj;

            if (buttonName != msg.buttonName)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("buttonName", buttonName);
        }

        public override void DeserializeProperties(string sXML)
        {
            buttonName = GetElement(sXML, "buttonName");
        }
    }

    /// <summary>
    /// Its single field, buttonText, is the only property compared and the only element written.
    /// </summary>
    public class GetButtonTextResponse : BaseResponse
    {
        public String buttonText;

        public static bool operator ==(GetButtonTextResponse lhs, GetButtonTextResponse rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(GetButtonTextResponse lhs, GetButtonTextResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as GetButtonTextResponse) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            GetButtonTextResponse msg = (GetButtonTextResponse)obj;

            // On top of the base comparison, the texts must match, and both being null counts as a
            // match.
            if (buttonText != msg.buttonText)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null buttonText writes nothing, so the serialized properties are then empty.
            if (buttonText != null)
            {
                xmlWriter.WriteElementString("buttonText", buttonText);
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // Read by the same element name; when serialization skipped it, the result depends on
            // how GetElement treats an absent element.
            buttonText = GetElement(sXML, "buttonText");
        }
    }

    /// <summary>
    /// Both the name and the new text are always serialized, and both take part in equality.
    /// </summary>
    public class SetButtonTextRequest : BaseRequest
    {
        public String buttonName;
        public String buttonText;

        public static bool operator ==(SetButtonTextRequest lhs, SetButtonTextRequest rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetButtonTextRequest lhs, SetButtonTextRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as SetButtonTextRequest) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            SetButtonTextRequest msg = (SetButtonTextRequest)obj;

            // The name is checked before the text, and either mismatch returns false at once.
            if (buttonName != msg.buttonName)
            {
                return false;
            }

            if (buttonText != msg.buttonText)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("buttonName", buttonName);
            // Unlike RegisterButtonRequest, buttonText is written here without a null check.
            xmlWriter.WriteElementString("buttonText", buttonText);
        }

        public override void DeserializeProperties(string sXML)
        {
            buttonName = GetElement(sXML, "buttonName");
            buttonText = GetElement(sXML, "buttonText");
        }
    }

    /// <summary>
    /// Like the other acknowledgements in this file, it has no fields and relies on the base for
    /// equality and serialization.
    /// </summary>
    public class SetButtonTextResponse : BaseResponse
    {
        public static bool operator ==(SetButtonTextResponse lhs, SetButtonTextResponse rhs)
        {
            if (Object.ReferenceEquals(lhs, null) && Object.ReferenceEquals(rhs, null))
            {
                return true;
            }

            if (Object.ReferenceEquals(lhs, null) || Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetButtonTextResponse lhs, SetButtonTextResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as SetButtonTextResponse) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            SetButtonTextResponse msg = (SetButtonTextResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
