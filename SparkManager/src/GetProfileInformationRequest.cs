/*
 * Requests information for a single profile, chosen by profileId. The id is written as a decimal
 * string on every serialization and read back unconditionally. Equality covers the BaseRequest
 * part and the id.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetProfileInformationRequest : BaseRequest
    {
        public int profileId;

        /// <summary>
        /// Handles null on the left. A null on the right is caught by the as cast in Equals.
        /// </summary>
        public static bool operator == (GetProfileInformationRequest lhs, GetProfileInformationRequest rhs) 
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

        public static bool operator != (GetProfileInformationRequest lhs, GetProfileInformationRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetProfileInformationRequest e = obj as GetProfileInformationRequest;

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
            // The id is always emitted, since this class has no flag marking it as unset, so an id
            // of 0 goes out as <profileId>0</profileId>.
            xmlWriter.WriteElementString("profileId", Convert.ToString(profileId));
        }

        public override void DeserializeProperties(string sXML)
        {
            // profileId is replaced by whatever GetElementAsInt returns, whether or not the
            // element was present.
            profileId = GetElementAsInt(sXML, "profileId");
        }
    }
}
