/*
 * Event message carrying an array of UserAddress objects. The array is written as a run of sibling
 * userAddresses elements with no wrapping element, one per non-null item. On input, that element
 * name is looked up repeatedly with a moving position, and the collected items are copied into a
 * new array. Equality checks the base fields, then array nullness, then length, then each item in
 * order.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
    public class UserAddressListEvent : BaseMessage
    {

        public UserAddress[] userAddresses;

        public static bool operator ==(UserAddressListEvent lhs, UserAddressListEvent rhs)
        {
            // ReferenceEquals lets the null cases be decided without recursing into this operator.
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

        public static bool operator !=(UserAddressListEvent lhs, UserAddressListEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as UserAddressListEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            UserAddressListEvent msg = (UserAddressListEvent)obj;
            // Exactly one null array means unequal. Two null arrays fall through as equal.
            if( (userAddresses == null && msg.userAddresses != null) || (userAddresses != null && msg.userAddresses == null) )  return false;
            else if( userAddresses != null && msg.userAddresses != null )
            {
                // Comparing lengths first keeps the index loop below within both arrays.
                if(userAddresses.Length != msg.userAddresses.Length ) return false;
                for(int i = 0; i < userAddresses.Length; i++)
                {
                    // Items are compared position by position with UserAddress's inequality
                    // operator, so the same addresses in another order are unequal.
                    if( userAddresses[i] != msg.userAddresses[i] ) return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if(userAddresses != null) 
            {
                foreach(UserAddress item in this.userAddresses)
                {
                    // Null items are skipped, so [a, null, b] is written as two elements and reads
                    // back as a two-item array.
                    if(item == null) continue;
                    xmlWriter.WriteStartElement(null, "userAddresses", null);
            		item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            int iPos;
            string sElement = "";
            ArrayList sArray = new ArrayList();
            
            iPos = 0;
            sArray.Clear();
            // iPos starts at 0 and is passed by reference, so each call can resume where the last
            // one stopped. The loop ends on the first empty result.
            sElement = GetElement(sXML, "userAddresses", ref iPos);
            while(sElement != "") 
            {
                // The local shares the field's name, which is why the field is reached through
                // this below.
                UserAddress userAddresses = new UserAddress();
                userAddresses.DeserializeProperties(sElement);
                sArray.Add(userAddresses);
                sElement = GetElement(sXML, "userAddresses", ref iPos);
            }
            // With no matches the field is left as it was. An empty array writes nothing and so
            // reads back as null on a new object.
            if( sArray.Count > 0 )
            {
                this.userAddresses = new UserAddress[sArray.Count];
                for( int i = 0; i < sArray.Count; i++ )
                {
                    this.userAddresses[i] = (UserAddress)sArray[i];
                }
            }

        }


    }
}
