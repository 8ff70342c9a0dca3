/*
 * Pairs an id string with a UserIdentityType.TYPE value and serializes them as "id" and "type"
 * elements. The enum is written as a name through UserIdentityType.GetNameFromType and restored
 * through GetTypeFromName. Equality requires the base comparison, the same id and the same enum
 * value.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserIdentity : XMLObject
    {
        public String id;
        /// <summary>
        /// Held as the enum; only its name appears in XML.
        /// </summary>
        public UserIdentityType.TYPE type;

        public static bool operator ==(UserIdentity lhs, UserIdentity rhs)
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

        public static bool operator !=(UserIdentity lhs, UserIdentity rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as UserIdentity) == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            UserIdentity msg = (UserIdentity)obj;

            if (id != msg.id)
            {
                return false;
            }

            // Enum values compare by their underlying value.
            if (type != msg.type)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Hash from the base only; id and type are left out of it.
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("id", id);
            xmlWriter.WriteElementString("type", UserIdentityType.GetNameFromType(type));
        }

        public override void DeserializeProperties(string sXML)
        {
            id = GetElement(sXML, "id");
            // The type is restored by passing the element text to GetTypeFromName, the inverse of
            // the name written in SerializeProperties.
            type = UserIdentityType.GetTypeFromName(GetElement(sXML, "type"));
        }
    }
}
