/*
 * Request message naming one item by integer id. Equality covers the base fields and id, and the
 * id is written as a single id element. GetElementAsInt reads it back, so id 12 round-trips
 * through <id>12</id>.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetSearchDirectoryRequest : BaseRequest
    {

        public int id;

        public static bool operator ==(GetSearchDirectoryRequest lhs, GetSearchDirectoryRequest rhs)
        {
            // ReferenceEquals handles nulls without calling this operator again.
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

        public static bool operator !=(GetSearchDirectoryRequest lhs, GetSearchDirectoryRequest rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Rejects null and other types, then requires the base fields to match.
            if (obj as GetSearchDirectoryRequest == null) return false;
            else if (!base.Equals(obj)) return false;

            GetSearchDirectoryRequest msg = (GetSearchDirectoryRequest)obj;
            if(id != msg.id) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("id", System.Convert.ToString(id));

        }

        public override void DeserializeProperties(string sXML)
        {
            // id is replaced on every call.
            id = GetElementAsInt(sXML, "id");

        }


    }


}
