/*
 * Asks for a profile to become the current one, given by profileId. The id is written every time
 * as a decimal string and read back with the flag-free GetElementAsInt. Equality needs the
 * BaseRequest part and the id to match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SetCurrentProfileRequest : BaseRequest
    {
        public int profileId;

        /// <summary>
        /// Null on the left is decided here. Every other case goes to Equals.
        /// </summary>
        public static bool operator == (SetCurrentProfileRequest lhs, SetCurrentProfileRequest rhs) 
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

        public static bool operator != (SetCurrentProfileRequest lhs, SetCurrentProfileRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            SetCurrentProfileRequest e = obj as SetCurrentProfileRequest;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            if (profileId != (int)e.profileId) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // No specified flag exists, so even a default 0 is sent as the chosen id.
            xmlWriter.WriteElementString("profileId", Convert.ToString(profileId));
        }

        public override void DeserializeProperties(string sXML)
        {
            // The id is always overwritten by GetElementAsInt's result, whether or not the element
            // is present.
            profileId = GetElementAsInt(sXML, "profileId");
        }
    }
}
