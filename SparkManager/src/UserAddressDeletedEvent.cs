/*
 * Event message naming a removed address by a string id. Equality covers the base fields and that
 * id, and the id is written as a single userAddressId element. The reader takes the element text
 * back as is.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserAddressDeletedEvent : BaseMessage
    {

        public string userAddressId;

        public static bool operator ==(UserAddressDeletedEvent lhs, UserAddressDeletedEvent rhs)
        {
            // ReferenceEquals handles the null cases without calling this operator again.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(UserAddressDeletedEvent lhs, UserAddressDeletedEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or another type is unequal. The base fields must match first.
            if (obj as UserAddressDeletedEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            UserAddressDeletedEvent msg = (UserAddressDeletedEvent)obj;
            // The string comparison is by content, not by reference.
            if(userAddressId != msg.userAddressId) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The id is written as text with no conversion, unlike the integer ids of the
            // directory messages.
            xmlWriter.WriteElementString("userAddressId", userAddressId);

        }

        public override void DeserializeProperties(string sXML)
        {
            // Assigned on every call, whatever GetElement returns.
            userAddressId = GetElement(sXML, "userAddressId");

        }


    }
}
