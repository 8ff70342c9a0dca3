using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields, so equality and XML content rest entirely on BaseResponse.
    /// </summary>
    public class SetAccessControlSettingsResponse : BaseResponse
    {

        public static bool operator == (SetAccessControlSettingsResponse lhs, SetAccessControlSettingsResponse rhs) 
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

        public static bool operator != (SetAccessControlSettingsResponse lhs, SetAccessControlSettingsResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            SetAccessControlSettingsResponse e = obj as SetAccessControlSettingsResponse;

            // The object cast keeps this null check from calling the overloaded == recursively.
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
