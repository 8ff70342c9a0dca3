/*
 * Event message carrying one added UserAddress, with value equality and XML conversion. The
 * address is nested in a userAddress element, and UserAddress writes and parses its own inner
 * content. Writing and reading are tied together by that element name.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserAddressAddedEvent : BaseMessage
    {

        public UserAddress userAddress;

        public static bool operator ==(UserAddressAddedEvent lhs, UserAddressAddedEvent rhs)
        {
            // ReferenceEquals prevents recursion into this operator during the null checks.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // Neither side is null here, so Equals compares the fields.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(UserAddressAddedEvent lhs, UserAddressAddedEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Rejects null and other types, then checks the base fields.
            if (obj as UserAddressAddedEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            UserAddressAddedEvent msg = (UserAddressAddedEvent)obj;
            if(userAddress != msg.userAddress) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null address leaves no userAddress element in the output.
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
            // When the element is empty, userAddress is not replaced.
            if(sElement != "") 
            {
                userAddress = new UserAddress();
                userAddress.DeserializeProperties(sElement);
            }

        }


    }
}
