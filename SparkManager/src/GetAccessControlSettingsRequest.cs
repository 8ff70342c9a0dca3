/*
 * Names which access control type to fetch. The enum value goes over the wire as text produced by
 * AccessControlType.GetNameFromType and comes back through GetTypeFromName. Equality compares the
 * BaseRequest part and then accessType. The == operator handles nulls and passes everything else
 * to Equals.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class GetAccessControlSettingsRequest : BaseRequest
    {
        public AccessControlType.TYPE accessType;

        public static bool operator == (GetAccessControlSettingsRequest lhs, GetAccessControlSettingsRequest rhs) 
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

        public static bool operator != (GetAccessControlSettingsRequest lhs, GetAccessControlSettingsRequest rhs) 
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// The as cast yields null for any other type, including other BaseRequest subclasses, so
        /// mixed types are never equal.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetAccessControlSettingsRequest e = obj as GetAccessControlSettingsRequest;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            if (accessType != (AccessControlType.TYPE)e.accessType) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The name written here is turned back into the enum by GetTypeFromName in
            // DeserializeProperties, so a type round-trips only if the two mappings agree.
            xmlWriter.WriteElementString("accessType", AccessControlType.GetNameFromType(accessType));
        }

        public override void DeserializeProperties(string sXML)
        {
            // accessType is always assigned, even when the element is absent, to whatever
            // GetTypeFromName returns for the text it receives.
            accessType = AccessControlType.GetTypeFromName(GetElement(sXML, "accessType"));
        }
    }
}
