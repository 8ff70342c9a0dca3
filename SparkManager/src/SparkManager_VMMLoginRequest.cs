/*
 * Request to log in with a profile number, a user name and a password, and its empty response. The
 * request compares all three after the base comparison. It writes them as profileId, username and
 * password elements, the integer through Convert.ToString and read back with GetElementAsInt. The
 * response has no fields, so its equality rests on the type check and base.Equals.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class VMMLoginRequest : BaseRequest
    {
        /// <summary>
        /// Always written, unlike the optional integers of MessageBoxRequest, so there is no
        /// Specified flag to track whether it was present.
        /// </summary>
        public int profileId;
        public string username;
        public string password;

        public static bool operator ==(VMMLoginRequest lhs, VMMLoginRequest rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMLoginRequest lhs, VMMLoginRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A null or foreign obj becomes null, and the == overload settles it from its
            // reference checks without calling Equals again.
            if (obj as VMMLoginRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMLoginRequest otherObj = (VMMLoginRequest)obj;

            // Check all class specific properties
            if (this.profileId != otherObj.profileId) return false;
            if (this.username != otherObj.username) return false;
            // The password is compared by string content like the other text fields, so two
            // requests that differ only there are unequal.
            if (this.password != otherObj.password) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {           
            // Convert.ToString turns the int into decimal text; for example, 3 becomes "3".
            xmlWriter.WriteElementString("profileId", Convert.ToString(profileId));
            xmlWriter.WriteElementString("username", username);
            xmlWriter.WriteElementString("password", password);
        }

        public override void DeserializeProperties(string sXML)
        {
            profileId = GetElementAsInt(sXML, "profileId");
            username = GetElement(sXML, "username");
            password = GetElement(sXML, "password");            
        }
    }

    public class VMMLoginResponse : BaseResponse
    {
        public static bool operator ==(VMMLoginResponse lhs, VMMLoginResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; 
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VMMLoginResponse lhs, VMMLoginResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // No fields of its own: a matching type and base.Equals are enough.
            if (obj as VMMLoginResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            VMMLoginResponse otherObj = (VMMLoginResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
