/*
 * Response message with no fields of its own. Equality reduces to matching type plus the base
 * message's Equals. It overrides neither SerializeProperties nor DeserializeProperties.
 */
using System;

namespace SparkManager
{
    public class DeleteSearchDirectoryResponse : BaseResponse
    {

        public static bool operator ==(DeleteSearchDirectoryResponse lhs, DeleteSearchDirectoryResponse rhs)
        {
            // ReferenceEquals is used so the null test does not call this overloaded operator
            // again.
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

        public static bool operator !=(DeleteSearchDirectoryResponse lhs, DeleteSearchDirectoryResponse rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // With no own fields, two instances are equal exactly when the base message fields
            // match.
            if (obj as DeleteSearchDirectoryResponse == null) return false;
            else if (!base.Equals(obj)) return false;

            DeleteSearchDirectoryResponse msg = (DeleteSearchDirectoryResponse)obj;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


    }


}
