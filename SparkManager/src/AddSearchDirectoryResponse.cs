/*
 * Response message holding one integer id. It is compared by value together with the base message
 * fields and written as a single id element. SerializeProperties and DeserializeProperties use the
 * same element name, so id 42 goes out as <id>42</id> and comes back as 42 through
 * GetElementAsInt.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class AddSearchDirectoryResponse : BaseResponse
    {

        public int id;

        public static bool operator ==(AddSearchDirectoryResponse lhs, AddSearchDirectoryResponse rhs)
        {
            // ReferenceEquals keeps these null checks from calling this overloaded operator again.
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

        public static bool operator !=(AddSearchDirectoryResponse lhs, AddSearchDirectoryResponse rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or an object of another type compares unequal. The base fields must match
            // before id is looked at.
            if (obj as AddSearchDirectoryResponse == null) return false;
            else if (!base.Equals(obj)) return false;

            AddSearchDirectoryResponse msg = (AddSearchDirectoryResponse)obj;
            if(id != msg.id) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The id element is always written, even when id is zero.
            xmlWriter.WriteElementString("id", System.Convert.ToString(id));

        }

        public override void DeserializeProperties(string sXML)
        {
            id = GetElementAsInt(sXML, "id");

        }


    }


}
