/*
 * Carries the id and name of a profile in a response. profileIdSpecified records whether profileId
 * holds a real value. Serialization and deserialization keep that flag and the id in step, while
 * profileName is always written and always read. Equality requires the BaseResponse part and all
 * three fields to match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class CreateUserProfileResponse : BaseResponse
    {
        public int profileId;
        public bool profileIdSpecified;
        public string profileName;

        public static bool operator == (CreateUserProfileResponse lhs, CreateUserProfileResponse rhs) 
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

        public static bool operator != (CreateUserProfileResponse lhs, CreateUserProfileResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            CreateUserProfileResponse e = obj as CreateUserProfileResponse;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            // profileId is compared even when profileIdSpecified is false, so two responses with
            // no id still differ if their unused ids differ.
            if (profileId != (int)e.profileId) return false;
            if (profileIdSpecified != (bool)e.profileIdSpecified) return false;
            if (profileName != (string)e.profileName) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Example: profileId 5 with the flag true writes <profileId>5</profileId>. With the
            // flag false the element is left out, so a default 0 is never sent as an id.
            if (profileIdSpecified)
            {
                xmlWriter.WriteElementString("profileId", Convert.ToString(profileId));
            }
            xmlWriter.WriteElementString("profileName", profileName);
        }

        public override void DeserializeProperties(string sXML)
        {
            // The local starts false and is passed by ref to GetElementAsInt. Copying it into
            // profileIdSpecified means a later SerializeProperties writes profileId only when that
            // call set the flag.
            bool _bProfileIdSpecified = false;
            profileId = GetElementAsInt(sXML, "profileId", ref _bProfileIdSpecified);
            profileIdSpecified = _bProfileIdSpecified;
            profileName = GetElement(sXML, "profileName");
        }
    }
}
