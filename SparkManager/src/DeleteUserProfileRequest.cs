/*
 * Asks for a profile to be deleted, identified by profileId alone. Equality needs the BaseRequest
 * part and the id to match. The id goes to XML as a decimal string and is read back with
 * GetElementAsInt.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class DeleteUserProfileRequest : BaseRequest
    {
        public int profileId;

        /// <summary>
        /// Null operands are sorted out here before Equals is reached.
        /// </summary>
        public static bool operator == (DeleteUserProfileRequest lhs, DeleteUserProfileRequest rhs) 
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

        public static bool operator != (DeleteUserProfileRequest lhs, DeleteUserProfileRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            DeleteUserProfileRequest e = obj as DeleteUserProfileRequest;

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
            // There is no specified flag, so profileId is always written. A default 0 is sent as
            // though it were a real id, for example <profileId>0</profileId>.
            xmlWriter.WriteElementString("profileId", Convert.ToString(profileId));
        }

        public override void DeserializeProperties(string sXML)
        {
            // This GetElementAsInt overload takes no flag, so the field is always overwritten with
            // whatever that call returns, even when the element is missing.
            profileId = GetElementAsInt(sXML, "profileId");
        }
    }
}
