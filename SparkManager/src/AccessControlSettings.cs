/*
 * Holds an access-control configuration (a default policy, an access type and optional lists of
 * allowed and blocked user strings) and converts it to and from XML through the XMLObject hooks.
 * SerializeProperties writes the two enum values by name and writes each non-null list as a
 * wrapper element holding user children. DeserializeProperties reads them back in the same order
 * and shape. Equality is by value: the == operator handles nulls and delegates to Equals, which
 * requires base.Equals to agree before it compares any field.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class AccessControlSettings : XMLObject
    {
        public AccessControlPolicyType.TYPE defaultPolicy;
        public AccessControlType.TYPE accessType;
        /// <summary>
        /// Null means the list is absent: no allowedUsers element is written, and Equals treats
        /// null and non-null as different, even when the non-null side is an empty array.
        /// </summary>
        public string[] allowedUsers;
        public string[] blockedUsers;

        /// <summary>
        /// Casting to Object makes the null tests compare references, so this operator does not
        /// call itself. Two nulls are equal; one null is not.
        /// </summary>
        public static bool operator ==(AccessControlSettings lhs, AccessControlSettings rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(AccessControlSettings lhs, AccessControlSettings rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            AccessControlSettings lhs = obj as AccessControlSettings;
            // This test goes through the overloaded == above, which returns false for a non-null
            // lhs against null without entering Equals.
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            AccessControlSettings rhs = (AccessControlSettings)obj;

            if (defaultPolicy != rhs.defaultPolicy)
                return false;
            if (accessType != rhs.accessType)
                return false;
            // Exactly one side null means not equal. Both null counts as equal and falls through
            // to the blockedUsers check.
            if ((allowedUsers == null && rhs.allowedUsers != null) || (allowedUsers != null && rhs.allowedUsers == null))
            {
                return false;
            }
            else
            {
                if (allowedUsers != null && rhs.allowedUsers != null)
                {
                    if (allowedUsers.Length != rhs.allowedUsers.Length)
                        return false;
                    // Order matters: {"a","b"} and {"b","a"} have the same length but differ at
                    // index 0, so they are not equal.
                    for (int i=0; i<allowedUsers.Length; i++)
                    {
                        if (allowedUsers[i] != rhs.allowedUsers[i])
                            return false;
                    }
                }
            }
                if ((blockedUsers == null && rhs.blockedUsers != null) || (blockedUsers != null && rhs.blockedUsers == null))
                {
                    return false;
                }
                else
                {
                    if (blockedUsers != null && rhs.blockedUsers != null)
                    {
                        if (blockedUsers.Length != rhs.blockedUsers.Length)
                            return false;
                        for (int i = 0; i < blockedUsers.Length; i++)
                        {
                            if (blockedUsers[i] != rhs.blockedUsers[i])
                                return false;
                        }
                    }
                }
            return true;
        }

        /// <summary>
        /// Defers to the base hash and uses none of the fields compared in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Enums go out as names through the type helpers, and DeserializeProperties maps them
            // back with GetTypeFromName.
            xmlWriter.WriteElementString("defaultPolicy", AccessControlPolicyType.GetNameFromType(defaultPolicy));
            xmlWriter.WriteElementString("accessType", AccessControlType.GetNameFromType(accessType));
            // Example: allowedUsers {"a","b"} writes
            // <allowedUsers><user>a</user><user>b</user></allowedUsers>. An empty array writes
            // only the empty wrapper.
            if (allowedUsers != null)
            {
                xmlWriter.WriteStartElement(null, "allowedUsers", null);
                foreach (string user in allowedUsers)
                {
                    xmlWriter.WriteElementString("user", user);
                }
                xmlWriter.WriteEndElement();
            }
            if (blockedUsers != null)
            {
                xmlWriter.WriteStartElement(null, "blockedUsers", null);
                foreach (string user in blockedUsers)
                {
                    xmlWriter.WriteElementString("user", user);
                }
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            int pos;
            string item = "";
            // One list is reused for both user lists, so it is cleared and pos is reset to 0
            // before each scan.
            System.Collections.ArrayList collection = new System.Collections.ArrayList();

            defaultPolicy = AccessControlPolicyType.GetTypeFromName(GetElement(sXML, "defaultPolicy"));
            accessType = AccessControlType.GetTypeFromName(GetElement(sXML, "accessType"));

            pos = 0;
            collection.Clear();
            // User elements are searched only inside the allowedUsers text, so users under
            // blockedUsers are not picked up here.
            string allowedUsers_element = GetElement(sXML, "allowedUsers");
            item = GetElement(allowedUsers_element, "user", ref pos);
            // The scan stops at the first empty result, so an empty user element ends the list and
            // any users after it are not read back.
            while (item != "")
            {
                string user = item;
                collection.Add(user);
                item = GetElement(allowedUsers_element, "user", ref pos);
            }
            // With no users read, allowedUsers is not assigned and keeps whatever it held before
            // this call, rather than becoming null or empty.
            if (collection.Count > 0)
            {
                allowedUsers = new string[collection.Count];
                for (int i=0; i < collection.Count; i++)
                {
                    allowedUsers[i] = (string)collection[i];
                }
            }

            pos = 0;
            collection.Clear();
            // Same scan as for allowedUsers, but run over the blockedUsers element text.
            string blockedUsers_element = GetElement(sXML, "blockedUsers");
            item = GetElement(blockedUsers_element, "user", ref pos);
            while (item != "")
            {
                string user = item;
                collection.Add(user);
                item = GetElement(blockedUsers_element, "user", ref pos);
            }
            // As above, reading no users leaves blockedUsers unchanged.
            if (collection.Count > 0)
            {
                blockedUsers = new string[collection.Count];
                for (int i = 0; i < collection.Count; i++)
                {
                    blockedUsers[i] = (string)collection[i];
                }
            }
        }
    }
}
