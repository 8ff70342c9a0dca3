/*
 * Request message with no fields of its own. Two requests are equal when both are of this type and
 * the base message's Equals accepts them. No property serialization is overridden.
 */
using System;

namespace SparkManager
{
    public class GetSearchDirectoryListRequest : BaseRequest
    {
        public static bool operator ==(GetSearchDirectoryListRequest lhs, GetSearchDirectoryListRequest rhs)
        {
            // Null handling uses ReferenceEquals so that this operator does not recurse.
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

        public static bool operator !=(GetSearchDirectoryListRequest lhs, GetSearchDirectoryListRequest rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Beyond the type check, equality rests entirely on the base message fields.
            if (obj as GetSearchDirectoryListRequest == null) return false;
            else if (!base.Equals(obj)) return false;

            GetSearchDirectoryListRequest msg = (GetSearchDirectoryListRequest)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


    }


}
