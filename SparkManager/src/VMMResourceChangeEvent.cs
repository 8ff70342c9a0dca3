/*
 * Reports a change in voice-mail resources, carrying the server name plus the same settings
 * strings as the settings request: display name, mailbox, password, SMS notification value and web
 * address. Serialization writes only the non-null strings, and deserialization looks up all six
 * element names. Equality compares every string by value after base.Equals, and hash codes come
 * only from the base.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Its fields and element names match VMMSetSettingsRequest, plus serverName, so the shared
    /// settings serialize under identical names in both classes.
    /// </summary>
    public class VMMResourceChangeEvent : BaseMessage
    {
        /// <summary>
        /// Name of the server used by voicemail
        /// </summary>

        public string serverName;
        /// <summary>
        /// The VMM display name.
        /// </summary>
        public string displayName;
        /// <summary>
        /// The VMM mail box credential.
        /// </summary>

        public string mailbox;
        /// <summary>
        ///  The VMM password credential.
        /// </summary>
        public string password;
        /// <summary>
        /// The VMM notify SMS credential.
        /// </summary>
        public string notifysms;
        /// <summary>
        /// The VMM web url credential.
        /// </summary>
        public string webUrl;

        public override bool Equals(object obj)
        {
            if (obj as VMMResourceChangeEvent == null) return false;

            if (!base.Equals(obj)) return false;

            VMMResourceChangeEvent TestEvt = (VMMResourceChangeEvent)obj;

            // All six strings must match, and null equals only null.
            if (this.serverName != TestEvt.serverName) return false;
            if (this.displayName != TestEvt.displayName) return false;
            if (this.mailbox != TestEvt.mailbox) return false;
            if (this.password != TestEvt.password) return false;
            if (this.notifysms != TestEvt.notifysms) return false;
            if (this.webUrl != TestEvt.webUrl) return false;

            return true;

        }

        public override int GetHashCode()
        {
            // None of the six strings contribute to the hash; only the base hash is returned.
            return base.GetHashCode();
        }


        public static bool operator ==(VMMResourceChangeEvent lhs, VMMResourceChangeEvent rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(VMMResourceChangeEvent lhs, VMMResourceChangeEvent rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Each element is emitted only for a non-null field, so an event with only serverName
            // set produces a single serverName element; an empty string still produces an element.
            if (this.serverName != null)
            {
                xmlWriter.WriteElementString("serverName", this.serverName);
            }
            if (this.displayName != null)
            {
                xmlWriter.WriteElementString("displayName", this.displayName);
            }
            if (this.mailbox != null)
            {
                xmlWriter.WriteElementString("mailbox", this.mailbox);
            }
            if (this.password != null)
            {
                xmlWriter.WriteElementString("password", this.password);
            }
            if (this.notifysms != null)
            {
                xmlWriter.WriteElementString("notifysms", this.notifysms);
            }
            if (this.webUrl != null)
            {
                xmlWriter.WriteElementString("webUrl", this.webUrl);
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            // All six fields are overwritten on each read, replacing earlier values with whatever
            // GetElement returns.
            this.serverName = GetElement(sXML, "serverName");
            this.displayName = GetElement(sXML, "displayName");
            this.mailbox = GetElement(sXML, "mailbox");
            this.password = GetElement(sXML, "password");
            this.notifysms = GetElement(sXML, "notifysms");
            this.webUrl = GetElement(sXML, "webUrl");
        }
    }


}
