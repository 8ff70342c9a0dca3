/*
 * Event message carrying an array of UserMode objects. When serialized, each non-null mode becomes
 * its own userModes element directly under the message, with no list wrapper. When deserialized,
 * every userModes element is found in turn, parsed into a new UserMode, gathered in an ArrayList
 * and then copied into a typed array. Equality matches the base fields, array nullness, length and
 * each element in order.
 */
using System;
using System.Xml;
using System.Collections;

namespace SparkManager
{
    public class UserModeListEvent : BaseMessage
    {

        public UserMode[] userModes;

        public static bool operator ==(UserModeListEvent lhs, UserModeListEvent rhs)
        {
            // Null cases are settled with ReferenceEquals so this operator does not recurse.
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

        public static bool operator !=(UserModeListEvent lhs, UserModeListEvent rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (obj as UserModeListEvent == null) return false;
            else if (!base.Equals(obj)) return false;

            UserModeListEvent msg = (UserModeListEvent)obj;
            // One null array and one present array are unequal. Both null counts as equal.
            if( (userModes == null && msg.userModes != null) || (userModes != null && msg.userModes == null) )  return false;
            else if( userModes != null && msg.userModes != null )
            {
                // The length check makes the indexed loop safe for both arrays.
                if(userModes.Length != msg.userModes.Length ) return false;
                for(int i = 0; i < userModes.Length; i++)
                {
                    // Elements are compared at matching positions with UserMode's inequality
                    // operator, so order matters.
                    if( userModes[i] != msg.userModes[i] ) return false;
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
            if(userModes != null) 
            {
                foreach(UserMode item in this.userModes)
                {
                    // Null entries are dropped, so an array of three with one null reads back with
                    // two items.
                    if(item == null) continue;
                    xmlWriter.WriteStartElement(null, "userModes", null);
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
            // The position starts at 0 and is passed by reference, letting each call continue the
            // scan. An empty result ends the loop.
            sElement = GetElement(sXML, "userModes", ref iPos);
            while(sElement != "") 
            {
                // This local has the same name as the field, so the field is written through this
                // below.
                UserMode userModes = new UserMode();
                userModes.DeserializeProperties(sElement);
                sArray.Add(userModes);
                sElement = GetElement(sXML, "userModes", ref iPos);
            }
            // With no matching elements the field is untouched. An empty array, which writes
            // nothing, therefore reads back as null on a new object.
            if( sArray.Count > 0 )
            {
                this.userModes = new UserMode[sArray.Count];
                for( int i = 0; i < sArray.Count; i++ )
                {
                    this.userModes[i] = (UserMode)sArray[i];
                }
            }

        }


    }
}
