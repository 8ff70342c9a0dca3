using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Event class object for the InstantMessageContactAdded event
    /// </summary>
    public class InstantMessageContactAddedEvent : BaseMessage
    {
        #region Class Members

        /// <summary>
        /// IM contact that is added to the contact list
        /// </summary>
        public InstantMessageContact contact;

        #endregion

        #region Operator Overload

        /// <summary>
        /// Equals overload
        /// </summary>
        public static bool operator ==(InstantMessageContactAddedEvent lhs, InstantMessageContactAddedEvent rhs)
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
        public static bool operator !=(InstantMessageContactAddedEvent lhs, InstantMessageContactAddedEvent rhs)
        {
            // Defined through == so the two operators always agree, null operands included.
            return (!(lhs == rhs));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Performs an equals operation on two InstantMessageContactAddedEvent objects
        /// </summary>
        /// <param name="obj">An InstantMessageContactAddedEvent object</param>
        /// <returns>true if both objects are the same</returns>
        public override bool Equals(Object obj)
        {
            // Null or any object that is not this type, or not derived from it, compares unequal.
            if (obj as InstantMessageContactAddedEvent == null) return (false);
            if (!base.Equals(obj)) return (false);
            InstantMessageContactAddedEvent temp = (InstantMessageContactAddedEvent)obj;

            // Compared with InstantMessageContact's != operator. Two null contacts match.
            if (this.contact != temp.contact) return (false);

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
            // Without a contact no contact element is written at all, and the event serializes
            // with no properties.
            if (contact != null)
            {
                // The contact's fields are nested in a contact wrapper, and that wrapper's content
                // is read back below as one string.
                xmlWriter.WriteStartElement(null, "contact", null);
                contact.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Parses the InstantMessageContactAddedEvent object out of an XML string
        /// </summary>
        /// <param name="sXML">The XML string to parse</param>
        public override void DeserializeProperties(string sXML)
        {
            string subElement = GetElement(sXML, "contact");
            // An absent or empty element leaves contact unchanged rather than setting it to null.
            if (subElement != "")
            {
                contact = new InstantMessageContact();
                contact.DeserializeProperties(subElement);
            }
        }

        #endregion
    }
}
