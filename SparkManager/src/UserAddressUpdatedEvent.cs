/*
 * Event message carrying one updated UserAddress, with value equality and XML conversion. The
 * address is wrapped in a userAddress element, with UserAddress serializing and parsing what goes
 * inside. A new UserAddress is built only when that element has content.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserAddressUpdatedEvent : BaseMessage
    {

        public UserAddress userAddress;

        public static bool operator ==(UserAddressUpdatedEvent lhs, UserAddressUpdatedEvent rhs)
        {
            // ReferenceEquals keeps the null checks from re-entering this overloaded operator.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // Both non-null, so Equals compares the fields.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(UserAddressUpdatedEvent lhs, UserAddressUpdatedEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or another type is unequal. The base fields are compared before userAddress.
            if (obj as UserAddressUpdatedEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            UserAddressUpdatedEvent msg = (UserAddressUpdatedEvent)obj;
            if(userAddress != msg.userAddress) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null address writes no element, so it reads back as absent.
            if(userAddress != null) 
            {
                xmlWriter.WriteStartElement(null, "userAddress", null);
                userAddress.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string sElement;
            
            sElement = GetElement(sXML, "userAddress");
            // An empty result keeps the existing userAddress, which is null on a new object.
            if(sElement != "") 
            {
                userAddress = new UserAddress();
                userAddress.DeserializeProperties(sElement);
            }

        }


    }
}
