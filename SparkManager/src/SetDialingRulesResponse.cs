using System;

namespace SparkManager
{
    /// <summary>
    /// Declares no fields, so equality and XML content come entirely from BaseResponse.
    /// </summary>
    public class SetDialingRulesResponse : BaseResponse
    {

        public static bool operator ==(SetDialingRulesResponse lhs, SetDialingRulesResponse rhs)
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

        public static bool operator !=(SetDialingRulesResponse lhs, SetDialingRulesResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            SetDialingRulesResponse e = obj as SetDialingRulesResponse;

            // Casting to object keeps this null test from calling the overloaded == and recursing
            // back into Equals.
            if ((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;


            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, which matches Equals here.
            return base.GetHashCode();
        }
    }
}
