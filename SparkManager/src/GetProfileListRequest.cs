using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields, so the request's content and comparison both come from BaseRequest.
    /// </summary>
    public class GetProfileListRequest : BaseRequest
    {

        public static bool operator == (GetProfileListRequest lhs, GetProfileListRequest rhs) 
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

        public static bool operator != (GetProfileListRequest lhs, GetProfileListRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetProfileListRequest e = obj as GetProfileListRequest;

            // The object cast stops this null test from calling the overloaded ==.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base alone, matching Equals.
            return base.GetHashCode();
        }
    }
}
