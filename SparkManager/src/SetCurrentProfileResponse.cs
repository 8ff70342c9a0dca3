using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields. Equality and XML content are left entirely to BaseResponse.
    /// </summary>
    public class SetCurrentProfileResponse : BaseResponse
    {

        public static bool operator == (SetCurrentProfileResponse lhs, SetCurrentProfileResponse rhs) 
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

        public static bool operator != (SetCurrentProfileResponse lhs, SetCurrentProfileResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            SetCurrentProfileResponse e = obj as SetCurrentProfileResponse;

            // Casting to object keeps the overloaded == from being called recursively.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, which is consistent with Equals.
            return base.GetHashCode();
        }
    }
}
