using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields. Equality and XML content are whatever BaseResponse provides.
    /// </summary>
    public class DeleteUserProfileResponse : BaseResponse
    {

        public static bool operator == (DeleteUserProfileResponse lhs, DeleteUserProfileResponse rhs) 
        {
            // ref http://msdn.microsoft.com/en-us/library/ms173147.aspx?ppud=4
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null)) 
            {
                if (Object.ReferenceEquals(rhs, null)) 
                {
                    // null == null = true.
                    return true;
                }   
                        
                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator != (DeleteUserProfileResponse lhs, DeleteUserProfileResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            DeleteUserProfileResponse e = obj as DeleteUserProfileResponse;

            // Casting to object keeps this a reference check and stops == from recursing into
            // Equals.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, which matches Equals.
            return base.GetHashCode();
        }
    }
}
