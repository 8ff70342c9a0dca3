/*
 * Holds instant-messaging settings (an optional ordered list of quick message strings, a contact
 * display option string and a history flag) and converts them to and from XML. The messages are
 * written inside a quickIMMessages wrapper, one message element each. They are read back by a
 * position-based scan of that wrapper's text. Equals compares the list element by element in
 * order, then the two scalar fields, once base.Equals agrees.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class IMSettings : XMLObject
    {
        /// <summary>
        /// Null means no list: no wrapper element is written, and Equals treats null and an empty
        /// array as different.
        /// </summary>
        public string[] quickIMMessages;
        public string contactDisplayOptions;
        public bool enableIMHistory;

        /// <summary>
        /// Object casts keep the null tests as reference checks so the operator does not recurse.
        /// Both null is equal; one null is not.
        /// </summary>
        public static bool operator ==(IMSettings lhs, IMSettings rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(IMSettings lhs, IMSettings rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            IMSettings lhs = obj as IMSettings;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            IMSettings rhs = (IMSettings)obj;

            // Exactly one side null means not equal; both null moves on to the scalar fields.
            if ((quickIMMessages == null && rhs.quickIMMessages != null) || (quickIMMessages != null && rhs.quickIMMessages == null))
            {
                return false;
            }
            else
            {
                if (quickIMMessages != null && rhs.quickIMMessages != null)
                {
                    if (quickIMMessages.Length != rhs.quickIMMessages.Length)
                        return false;
                    for (int i = 0; i < quickIMMessages.Length; i++)
                    {
                        // Order matters: the same messages in a different order are not equal.
                        if (quickIMMessages[i] != rhs.quickIMMessages[i])
                            return false;
                    }
                }
            }


            if (contactDisplayOptions != rhs.contactDisplayOptions)
                return false;
            if (enableIMHistory != rhs.enableIMHistory)
                return false;
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses none of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Example: {"Busy","Call me"} writes
            // <quickIMMessages><message>Busy</message><message>Call
            // me</message></quickIMMessages>.
            if (quickIMMessages != null)
            {
                xmlWriter.WriteStartElement(null, "quickIMMessages", null);
                foreach (string msg in quickIMMessages)
                {
                    xmlWriter.WriteElementString("message", msg);
                }
                xmlWriter.WriteEndElement();
            }
            xmlWriter.WriteElementString("contactDisplayOptions", contactDisplayOptions);
            WriteBoolElement(xmlWriter, "enableIMHistory", enableIMHistory);
        }

        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string item = "";
            System.Collections.ArrayList collection = new System.Collections.ArrayList();

            pos = 0;
            collection.Clear();
            // Messages are searched only within the quickIMMessages text, never the whole
            // document.
            string quickIMMessages_element = GetElement(sXML, "quickIMMessages");
            // prevPos starts equal to pos, so if the first call finds no message, pos stays put
            // and the loop body never runs.
            int prevPos = pos;
            item = GetElement(quickIMMessages_element, "message", ref pos);
            // The list ends when no further message element moves pos, so a message that reads
            // back as an empty string is kept along with the ones after it.
            while (pos != prevPos)
            {
                string msg = item;
                collection.Add(msg);
                prevPos = pos;
                item = GetElement(quickIMMessages_element, "message", ref pos);
            }
            // With no messages read, quickIMMessages is not assigned and keeps its previous value.
            if (collection.Count > 0)
            {
                quickIMMessages = new string[collection.Count];
                for (int i = 0; i < collection.Count; i++)
                {
                    quickIMMessages[i] = (string)collection[i];
                }
            }

            contactDisplayOptions = GetElement(sXML, "contactDisplayOptions");
            enableIMHistory = GetElementAsBool(sXML, "enableIMHistory");
        }
    }
}
