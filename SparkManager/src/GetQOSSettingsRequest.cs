using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields, so what it sends and how it compares both come from BaseRequest.
    /// </summary>
    public class GetQOSSettingsRequest : BaseRequest
    {

        public static bool operator == (GetQOSSettingsRequest lhs, GetQOSSettingsRequest rhs) 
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

        public static bool operator != (GetQOSSettingsRequest lhs, GetQOSSettingsRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetQOSSettingsRequest e = obj as GetQOSSettingsRequest;

            // The object cast makes this a plain reference test instead of a call to the
            // overloaded ==.
            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // The hash comes from the base alone, as Equals does.
            return base.GetHashCode();
        }
    }
}
