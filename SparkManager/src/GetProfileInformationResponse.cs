/*
 * Returns one UserProfile as this response's data. Equality checks the BaseResponse part and then
 * the profile with UserProfile's != operator. Serialization puts the profile's properties inside a
 * data element. Deserialization rebuilds a profile only when that element yields text.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetProfileInformationResponse : BaseResponse
    {
        public UserProfile data;

        /// <summary>
        /// Two null references are equal here. A null left with a non-null right is not.
        /// </summary>
        public static bool operator == (GetProfileInformationResponse lhs, GetProfileInformationResponse rhs) 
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

        public static bool operator != (GetProfileInformationResponse lhs, GetProfileInformationResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetProfileInformationResponse e = obj as GetProfileInformationResponse;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            // Two null profiles count as equal, because the != operator is applied to the
            // references as they are.
            if (data != (UserProfile)e.data) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // With no profile, no data element is written.
            if (data != null)
            {
                xmlWriter.WriteStartElement(null, "data", null);
                data.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string ele = GetElement(sXML, "data");
            // An empty element string leaves data unchanged instead of creating an empty
            // UserProfile.
            if (ele !="")
            {
                data = new UserProfile();
                data.DeserializeProperties(ele);
            }
        }
    }
}
