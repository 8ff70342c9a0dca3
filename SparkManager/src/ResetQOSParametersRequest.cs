using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields. Everything it sends and compares comes from BaseRequest.
    /// </summary>
    public class ResetQOSParametersRequest : BaseRequest
    {

        public static bool operator == (ResetQOSParametersRequest lhs, ResetQOSParametersRequest rhs) 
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

        public static bool operator != (ResetQOSParametersRequest lhs, ResetQOSParametersRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            ResetQOSParametersRequest e = obj as ResetQOSParametersRequest;

            // Casting to object prevents recursion through the overloaded ==.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, as Equals uses only the base.
            return base.GetHashCode();
        }
    }
}
