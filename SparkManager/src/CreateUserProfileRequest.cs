/*
 * Wraps a UserProfile in a request and gives it value equality and an XML form. Equality needs
 * both the BaseRequest part and the userProfile field to match. Serialization writes the profile's
 * own properties under a userProfile element and skips the element when there is no profile.
 * Deserialization allocates a new UserProfile only when that element comes back non-empty.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class CreateUserProfileRequest : BaseRequest
    {
        public UserProfile userProfile;

        /// <summary>
        /// A null left side is settled here. Any non-null left side defers to Equals, which returns
        /// false for a null or differently typed right side.
        /// </summary>
        public static bool operator == (CreateUserProfileRequest lhs, CreateUserProfileRequest rhs) 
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

        public static bool operator != (CreateUserProfileRequest lhs, CreateUserProfileRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            CreateUserProfileRequest e = obj as CreateUserProfileRequest;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            if (userProfile != (UserProfile)e.userProfile) return false;

            return true;
        }

        /// <summary>
        /// Only the base hash is returned, so requests that differ only in userProfile hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // A null profile produces no element at all, not an empty one.
            if (userProfile != null)
            {
                xmlWriter.WriteStartElement(null, "userProfile", null);
                userProfile.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string ele = GetElement(sXML, "userProfile");
            // With an empty result userProfile stays as it was, which is null on a newly built
            // request.
            if (ele != "")
            {
                userProfile = new UserProfile();
                userProfile.DeserializeProperties(ele);
            }
        }
    }
}
