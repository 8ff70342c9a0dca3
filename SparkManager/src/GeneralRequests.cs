/*
 * Defines the request and response pair that carries voice-mail settings: display name, mailbox,
 * password, SMS notification value and web address. Serialization writes only the settings that
 * are non-null, so a sender can supply a subset. Deserialization looks up all five element names
 * in the incoming XML string. Equality compares the base fields and then each string by value, and
 * hash codes come only from the base.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    public class VMMSetSettingsRequest : BaseRequest
    {
        /// <summary>
        /// Settings are held as plain strings; a null value means that setting is left out when the
        /// request is serialized.
        /// </summary>
        public string displayName;
        public string mailbox;
        public string password;
        public string notifysms;
        public string webUrl;

        public override bool Equals(object obj)
        {
            if (obj as VMMSetSettingsRequest == null) return false;

            if (!base.Equals(obj)) return false;

            VMMSetSettingsRequest request = (VMMSetSettingsRequest)obj;

            // Strings are compared by value, and null matches only null, so a request with a null
            // mailbox differs from one with an empty mailbox.
            if (this.displayName != request.displayName) return false;
            if (this.mailbox != request.mailbox) return false;
            if (this.password != request.password) return false;
            if (this.notifysms != request.notifysms) return false;
            if (this.webUrl != request.webUrl) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used; none of the five settings affect it.
            return base.GetHashCode();
        }

        public static bool operator ==(VMMSetSettingsRequest lhs, VMMSetSettingsRequest rhs)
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

        public static bool operator !=(VMMSetSettingsRequest lhs, VMMSetSettingsRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Each element is written only when its field is non-null; an empty string is still
            // written, so null and empty produce different output.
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
            // All five fields are overwritten from the XML, so whatever GetElement yields for an
            // element replaces any earlier value, including for settings the sender left out.
            this.displayName = GetElement(sXML, "displayName");
            this.mailbox = GetElement(sXML, "mailbox");
            this.password = GetElement(sXML, "password");
            this.notifysms = GetElement(sXML, "notifysms");
            this.webUrl = GetElement(sXML, "webUrl");
        }
    }


    public class VMMSetSettingsResponse : BaseResponse
    {

        public override bool Equals(object obj)
        {
            // Adds no fields, so equality is the type check plus base.Equals.
            if (obj as VMMSetSettingsResponse == null) return false;

            if (!base.Equals(obj)) return false;

            VMMSetSettingsResponse response = (VMMSetSettingsResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(VMMSetSettingsResponse lhs, VMMSetSettingsResponse rhs)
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

        public static bool operator !=(VMMSetSettingsResponse lhs, VMMSetSettingsResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }




}
