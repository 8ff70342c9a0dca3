/*
 * Sends a UserProfile to be stored, in the data field. Equality requires the BaseRequest part to
 * match and data to compare equal with UserProfile's != operator. The profile's properties are
 * nested in a data element on output. A new UserProfile is built from that element on input only
 * when it has content.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SetProfileInformationRequest : BaseRequest
    {
        public UserProfile data;

        /// <summary>
        /// Null operands are settled here. A non-null left side goes to Equals.
        /// </summary>
        public static bool operator == (SetProfileInformationRequest lhs, SetProfileInformationRequest rhs) 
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

        public static bool operator != (SetProfileInformationRequest lhs, SetProfileInformationRequest rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            SetProfileInformationRequest e = obj as SetProfileInformationRequest;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            // Requests whose data fields are both null are equal if their base parts match.
            if (data != (UserProfile)e.data) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // No data element is written when data is null.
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
            // An empty element string leaves data unset instead of creating a blank profile.
            if (ele != "")
            {
                data = new UserProfile();
                data.DeserializeProperties(ele);
            }
        }
    }
}
