/*
 * Base for all messages. It provides virtual SerializeProperties and DeserializeProperties hooks
 * for subclass body elements, plus the text helpers they use. Reading works on the raw XML string
 * with IndexOf searches for a start tag and its end tag, not with an XML parser. So the first
 * element of a given name anywhere in the text is taken, at any nesting depth. The typed getters
 * wrap GetElement, report presence through an optional ref bool, and turn missing, empty or
 * unparsable values into a fixed default. DeepClone copies an object and recursively clones its
 * public fields that are themselves XMLObjects.
 */
using System;
using System.Linq;
using System.Xml;

namespace SparkManager
{
    public class XMLObject
    {
        public virtual void DeserializeProperties(string sXML)
        {
        }

        public virtual void SerializeProperties(XmlTextWriter xmlWriter)
        {
        }

        /// <summary>
        /// Type test only: any two XMLObject instances compare equal at this level.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as XMLObject == null) return false;

            return true;
        }

        /// <summary>
        /// Uses object's reference-based hash; the message subclasses replace it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes lower-case "true" or "false", which GetElementAsBool and GetBoolValue accept.
        /// </summary>
        protected void WriteBoolElement(XmlTextWriter xmlWriter, string sName, bool bVal)
        {
            string sVal;
            if (bVal)
                sVal = "true";
            else
                sVal = "false";

            xmlWriter.WriteElementString(sName, sVal);
        }

        /// <summary>
        /// Case-insensitive: "True" and "TRUE" give true, and any other text gives false. A null
        /// argument throws on ToLower.
        /// </summary>
        protected bool GetBoolValue(string sVal)
        {
            string sActual = sVal.ToLower();
            if (sActual == "true")
                return true;
            return false;
        }

        /// <summary>
        /// Discards the found flag, so callers of this overload cannot tell a missing element from
        /// an empty one; both give "".
        /// </summary>
        protected string GetElement(string sInput, string sName)
        {
            bool bFound = false;
            
            return GetElement(sInput, sName, ref bFound);
        }

        /// <summary>
        /// Looks for "&lt;name&gt;" first and only then for "&lt;name " (a tag with attributes, or
        /// a spaced self-closing tag). So a plain tag later in the text wins over an attributed one
        /// earlier. bFound becomes true only when a start tag that is not self-closing and its
        /// closing tag are both found.
        /// </summary>
        protected string GetElement(string sInput, string sName, ref bool bFound)
        {
            bFound = false;
            int nMsgStartPos, nMsgEndPos;
            string searchTxt = "<" + sName + ">";
            
            nMsgStartPos = sInput.IndexOf(searchTxt);
            if (nMsgStartPos == -1)
            {
                searchTxt = "<" + sName + " ";
                nMsgStartPos = sInput.IndexOf(searchTxt);
                if (nMsgStartPos == -1)
                    return "";
            }

            // The first '>' after the tag start closes the start tag, which also steps over any
            // attributes.
            nMsgEndPos = sInput.IndexOf('>', nMsgStartPos);
            if (nMsgEndPos == -1)
                return "";

            //check if the tag is a self-closing tag by looking at the last char before '>' character
            if (sInput[nMsgEndPos - 1] == '/')
            {
                return "";
            }

            // Example: in "<a><requestId>3</requestId></a>" with name requestId, the value starts
            // one past the '>' of the start tag, and the text up to "</requestId>" is "3".
            nMsgStartPos = nMsgEndPos + 1;
            searchTxt = "</" + sName + ">";
            nMsgEndPos = sInput.IndexOf(searchTxt, nMsgStartPos);
            if (nMsgEndPos == -1)
                return "";
           
            bFound = true;

            // The value is the raw text between the tags, including any child markup it contains.
            string sValue = sInput.Substring(nMsgStartPos, nMsgEndPos - nMsgStartPos);
            if (sValue.StartsWith("<![CDATA"))
            {
                // Removes the 9-character "<![CDATA[" prefix and the 3-character "]]>" suffix.
                // Example: "<![CDATA[a<b]]>" is 15 characters, so Substring(9, 3) gives "a<b",
                // which is left unescaped.
                sValue = sValue.Substring(9, sValue.Length - 12);
            }
            else
            {
                // Entities are turned back into characters only outside CDATA.
                sValue = UnescapeString(sValue);
            }

            return sValue;
        }


        /// <summary>
        /// Reads the next sName element at or after nMsgStartPos, for elements that repeat. An
        /// absent, self-closing or empty element all give "", so a caller looping until "" stops at
        /// the first of any of them; a caller that must read empty entries loops while
        /// nMsgStartPos moves.
        /// </summary>
        protected string GetElement(string sInput, string sName, ref int nMsgStartPos)
        {
            int nValueStartPos, nMsgEndPos;
            // Unlike the other overload, this one looks for both the tag with attributes (or a
            // self-closing "<name />") and "<name>", and takes whichever comes first, so entries
            // are read in document order. nMsgStartPos changes only once a closing tag or a
            // self-closing tag is found. On every other "" return it still marks where this search
            // began.
            string searchTxt = "<" + sName + " ";

            //important parameters, because messages may repeat
            nValueStartPos = sInput.IndexOf(searchTxt, nMsgStartPos);
            searchTxt = "<" + sName + ">";
            int nPlainStartPos = sInput.IndexOf(searchTxt, nMsgStartPos);
            // Example: with "<e x='1'>a</e><e>b</e>" and a start of 0, the attributed tag at 0
            // comes before the plain one, so "a" is read first.
            if (nValueStartPos == -1 || (nPlainStartPos != -1 && nPlainStartPos < nValueStartPos))
            {
                nValueStartPos = nPlainStartPos;
                if (nValueStartPos == -1)
                    return "";
            }

            nMsgEndPos = sInput.IndexOf('>', nValueStartPos);
            if (nMsgEndPos == -1)
                return "";

            //check if the tag is a self-closing tag by looking at the last char before '>' character
            if (sInput[nMsgEndPos - 1] == '/')
            {
                nMsgStartPos = nMsgEndPos;
                return "";
            }

            nValueStartPos = nMsgEndPos + 1;
            searchTxt = "</" + sName + ">";
            nMsgEndPos = sInput.IndexOf(searchTxt, nValueStartPos);
            if (nMsgEndPos == -1)
                return "";

            //continue the next search from the end tag
            nMsgStartPos = nMsgEndPos;

            // The next search starts at the "</name>" just found. That text matches neither
            // "<name>" nor "<name ", so the same element is not read twice.
            string sValue = sInput.Substring(nValueStartPos, nMsgEndPos - nValueStartPos);
            if (sValue.StartsWith("<![CDATA"))
            {
                sValue = sValue.Substring(9, sValue.Length - 12);
            }
            else
            {
                sValue = UnescapeString(sValue);
            }

            return sValue;
        }

        protected int GetElementAsInt(string sInput, string sName)
        {
            bool bFound = false;
            
            return GetElementAsInt(sInput, sName, ref bFound);
        }

        /// <summary>
        /// Returns -1 for a missing, self-closing or empty element. It also returns -1 when
        /// Convert.ToInt32 throws on text such as "abc" or "99999999999". In that last case bFound
        /// stays true, so callers can tell an invalid value from an absent one. A literal "-1"
        /// gives the same result as a missing element.
        /// </summary>
        protected int GetElementAsInt(string sInput, string sName, ref bool bFound)
        {
            try
            {
                string sValue = GetElement(sInput, sName, ref bFound);
                if (bFound && sValue.Length > 0)
                {
                    return Convert.ToInt32(sValue);
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception)
            {
                return -1;
            }
        }

        protected UInt32 GetElementAsUInt(string sInput, string sName)
        {
            bool bFound = false;
            
            return GetElementAsUInt(sInput, sName, ref bFound);
        }

        /// <summary>
        /// Same pattern with 0 as the default. For example, "-5" fails the unsigned conversion and
        /// yields 0.
        /// </summary>
        protected UInt32 GetElementAsUInt(string sInput, string sName, ref bool bFound)
        {
            try
            {
                string sValue = GetElement(sInput, sName, ref bFound);
                if (bFound && sValue.Length > 0)
                {
                    return Convert.ToUInt32(sValue);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        protected long GetElementAsLong(string sInput, string sName)
        {
            bool bFound = false;

            return GetElementAsLong(sInput, sName, ref bFound);
        }

        /// <summary>
        /// 64-bit variant; missing, empty or unparsable text gives 0.
        /// </summary>
        protected long GetElementAsLong(string sInput, string sName, ref bool bFound)
        {
            try
            {
                string sValue = GetElement(sInput, sName, ref bFound);
                if (bFound && sValue.Length > 0)
                {
                    return Convert.ToInt64(sValue);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        protected ulong GetElementAsULong(string sInput, string sName)
        {
            bool bFound = false;

            return GetElementAsULong(sInput, sName, ref bFound);
        }

        /// <summary>
        /// Unsigned 64-bit variant with default 0. A negative value fails the conversion and yields
        /// 0.
        /// </summary>
        protected ulong GetElementAsULong(string sInput, string sName, ref bool bFound)
        {
            try
            {
                string sValue = GetElement(sInput, sName, ref bFound);
                if (bFound && sValue.Length > 0)
                {
                    return Convert.ToUInt64(sValue);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        protected bool GetElementAsBool(string sInput, string sName)
        {
            bool bFound = false;
            
            return GetElementAsBool(sInput, sName, ref bFound);
        }

        /// <summary>
        /// There is no bFound or length check. A missing element gives "", which is not "true", so
        /// the result is false. The catch returns false if the lookup itself throws, for example on
        /// a null input.
        /// </summary>
        protected bool GetElementAsBool(string sInput, string sName, ref bool bFound)
        {
            try
            {
                string sValue = GetElement(sInput, sName, ref bFound);
                sValue = sValue.ToLower();
                if (sValue == "true")
                    return true;
                return false;
            }
            catch (Exception)
            {
                return false;
            } 
        }

        protected byte GetElementAsByte(string sInput, string sName)
        {
            bool bFound = false;
            
            return GetElementAsByte(sInput, sName, ref bFound);
        }

        /// <summary>
        /// Text outside 0 to 255, such as "300", makes Convert.ToByte throw, and the result is 0.
        /// </summary>
        protected byte GetElementAsByte(string sInput, string sName, ref bool bFound)
        {
            try
            {
                string sValue = GetElement(sInput, sName, ref bFound);
                if (bFound && sValue.Length > 0)
                {
                    return Convert.ToByte(sValue);
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            } 
		}
		
        /// <summary>
        /// Handles only &amp;amp;, &amp;lt;, &amp;gt; and &amp;quot;. Numeric character references
        /// and &amp;apos; stay as written.
        /// </summary>
        protected string UnescapeString(string sInput)
        {
            string sOutput = sInput;

            sOutput = sOutput.Replace("&amp;", "&");
            sOutput = sOutput.Replace("&lt;", "<");
            sOutput = sOutput.Replace("&gt;", ">");
            sOutput = sOutput.Replace("&quot;", "\"");

            return sOutput;
        }

        /// <summary>
        /// MemberwiseClone copies every field. Then each public field holding an XMLObject is
        /// replaced by that object's own DeepClone. Strings, arrays and other references stay
        /// shared with the source, so an array such as eventName is the same instance in both
        /// copies.
        /// </summary>
        public virtual XMLObject DeepClone()
        {
            // First perform a shallow copy of all fields
            XMLObject deepClone = (XMLObject) this.MemberwiseClone();

            // Get the type of deepClone. 
            // Need this to retrieve the fields through reflection. 
            System.Type t = deepClone.GetType();

            // Copy all fields. 
            System.Reflection.FieldInfo[] fields = t.GetFields();
            // GetFields() with no binding flags returns only public fields, so a non-public
            // XMLObject field keeps the reference copied by MemberwiseClone.
            foreach (System.Reflection.FieldInfo field in fields)
            {
                object fieldValue = field.GetValue(this);
                if (fieldValue is XMLObject)
                {
                    XMLObject xmlField = (XMLObject) fieldValue;
                    XMLObject clonedField = xmlField.DeepClone();
                    field.SetValue(deepClone, clonedField);
                }
            }

            // Return cloned instance
            return deepClone;
        }
    };
}
