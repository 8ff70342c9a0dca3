using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Event class object for the InstantMessageLoginStatus event
    /// </summary>
    public class InstantMessageLoginStatusEvent : BaseMessage
    {
        #region Class Members

        /// <summary>
        /// User identity
        /// </summary>
        public string userId;

        /// <summary>
        /// Whether registration succeeded
        /// </summary>
        public bool registered;

        /// <summary>
        /// The list of contacts.
        /// </summary>
        public InstantMessageContact[] contactList;

        /// <summary>
        /// Status code
        /// </summary>
        public int statusCode;

        /// <summary>
        /// Reason text string
        /// </summary>
        public string reason;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(InstantMessageLoginStatusEvent lhs, InstantMessageLoginStatusEvent rhs)
        {
            // if both are null, return true.
            if (((object)lhs == null) && ((object)rhs == null))
                return (true);
            // lhs isn't null, so we can call Equals()
            else if (((object)lhs == null) || ((object)rhs == null))
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Not equals overload
        /// </summary>
        public static bool operator !=(InstantMessageLoginStatusEvent lhs, InstantMessageLoginStatusEvent rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two InstantMessageLoginStatusEvent objects
        /// </summary>
        /// <param name="obj">An InstantMessageLoginStatusEvent object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as InstantMessageLoginStatusEvent == null) return (false);
            if (!base.Equals(obj)) return (false);
            InstantMessageLoginStatusEvent temp = (InstantMessageLoginStatusEvent)obj;

            if (this.userId != temp.userId) return (false);
            if (this.registered != temp.registered) return (false);
            // A null contact list never matches a present one, even when the present list is
            // empty.
            if ((this.contactList == null && temp.contactList != null) ||
                (this.contactList != null && temp.contactList == null))
            {
                return (false);
            }
            else if ((this.contactList != null) && (temp.contactList != null))
            {
                // Contacts are compared pairwise and in order with InstantMessageContact's !=
                // operator.
                if (this.contactList.Length != temp.contactList.Length) return (false);
                for (int i = 0; i < this.contactList.Length; ++i)
                {
                    if (this.contactList[i] != temp.contactList[i]) return (false);
                }
            }
            if (this.statusCode != temp.statusCode) return (false);
            if (this.reason != temp.reason) return (false);

            return (true);
        }

        /// <summary>
        /// Default get hash code for override
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Override of the virtual serialize call so we can serialize object properties, one property per line
        /// </summary>
        /// <param name="xmlWriter">The XML writer</param>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("userId", this.userId);
            base.WriteBoolElement(xmlWriter, "registered", this.registered);
            // The contactList wrapper is written for any non-null array, so an empty array gives
            // an empty wrapper element.
            if (contactList != null)
            {
                xmlWriter.WriteStartElement(null, "contactList", null);
                foreach (InstantMessageContact item in contactList)
                {
                   // Null entries are skipped, so they do not survive a round trip and the array
                   // read back is shorter.
                   if (item == null) continue;
                   xmlWriter.WriteStartElement(null, "Contact", null);
                   item.SerializeProperties(xmlWriter);
                   xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
            // statusCode goes out as text and comes back through GetElementAsInt below.
            xmlWriter.WriteElementString("statusCode", System.Convert.ToString(this.statusCode));
            xmlWriter.WriteElementString("reason", this.reason);
        }

        /// <summary>
        /// Parses the InstantMessageLoginStatusEvent object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            int offset;
            string item;
            System.Collections.ArrayList list;

            this.userId = base.GetElement(sXML, "userId");
            this.registered = base.GetElementAsBool(sXML, "registered");
            offset = 0;
            list = new System.Collections.ArrayList();
            list.Clear();
            // Contacts are searched only inside the contactList wrapper, so Contact elements
            // elsewhere in the message are ignored.
            string subElement = GetElement(sXML, "contactList");
            // offset advances through subElement, so each call returns the next Contact. The scan
            // stops at the first empty string returned.
            item = GetElement(subElement, "Contact", ref offset);
            while (item != "")
            {
                InstantMessageContact aContact = new InstantMessageContact();
                aContact.DeserializeProperties(item);
                list.Add(aContact);
                item = GetElement(subElement, "Contact", ref offset);
            }
            // With no contacts found, contactList keeps its previous value and is not cleared.
            if (list.Count > 0)
            {
                this.contactList = new InstantMessageContact[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    this.contactList[i] = (InstantMessageContact)list[i];
                }
            }
            this.statusCode = base.GetElementAsInt(sXML, "statusCode");
            this.reason = base.GetElement(sXML, "reason");
        }

        #endregion
    }
}
