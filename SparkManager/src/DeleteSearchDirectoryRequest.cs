/*
 * Request message identifying its target by an integer id. It compares by value with the base
 * fields and is serialized as a single id element. The writer and reader must both use the name
 * "id" for the value to round-trip.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class DeleteSearchDirectoryRequest : BaseRequest
    {

        public int id;

        public static bool operator ==(DeleteSearchDirectoryRequest lhs, DeleteSearchDirectoryRequest rhs)
        {
            // ReferenceEquals avoids recursing into this operator while checking for null.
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

        public static bool operator !=(DeleteSearchDirectoryRequest lhs, DeleteSearchDirectoryRequest rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null and other types are unequal. The base fields must match before id is compared.
            if (obj as DeleteSearchDirectoryRequest == null) return false;
            else if (!base.Equals(obj)) return false;

            DeleteSearchDirectoryRequest msg = (DeleteSearchDirectoryRequest)obj;
            if(id != msg.id) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // For example id 3 is written as <id>3</id>.
            xmlWriter.WriteElementString("id", System.Convert.ToString(id));

        }

        public override void DeserializeProperties(string sXML)
        {
            // Overwrites id on every call.
            id = GetElementAsInt(sXML, "id");

        }


    }


}
