using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields, so comparison and XML content rest entirely on BaseResponse.
    /// </summary>
    public class SetProfileInformationResponse : BaseResponse
    {

        public static bool operator == (SetProfileInformationResponse lhs, SetProfileInformationResponse rhs) 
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

        public static bool operator != (SetProfileInformationResponse lhs, SetProfileInformationResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            SetProfileInformationResponse e = obj as SetProfileInformationResponse;

            // Casting to object prevents this null check from recursing through the overloaded ==.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base alone, in line with Equals.
            return base.GetHashCode();
        }
    }
}
