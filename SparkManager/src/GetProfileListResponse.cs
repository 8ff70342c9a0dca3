/*
 * Returns a list of user profiles and, optionally, which one is current. Equality needs the
 * BaseResponse part to match, both lists to be null or to match element by element, and the
 * current-id pair to match. Serialization writes a list element holding one profile element per
 * non-null entry, then currentProfileId only when flagged. Deserialization walks the profile
 * elements one at a time into an ArrayList, turns the result into an array, and sets
 * currentProfileIdSpecified from the read of currentProfileId.
 */
using System;
using System.Xml;
using System.Collections;


namespace SparkManager
{
    public class GetProfileListResponse : BaseResponse
    {
        /// <summary>
        /// Entries may be null. SerializeProperties skips them, so [p1, null, p2] writes two
        /// profiles and reads back as an array of length 2.
        /// </summary>
        public UserProfile[] list;
        public int currentProfileId;
        public bool currentProfileIdSpecified;

        public static bool operator == (GetProfileListResponse lhs, GetProfileListResponse rhs) 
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

        public static bool operator != (GetProfileListResponse lhs, GetProfileListResponse rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            GetProfileListResponse e = obj as GetProfileListResponse;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            // This rejects the case where exactly one side has a list. After it, the lists are
            // either both null or both non-null.
            if (list == null && e.list != null || list != null && e.list == null)
            {
                return false; // only one of the lists is initialized
            }
            if (list != null && e.list != null)
            {
                // Lengths are compared before the loop so that indexing e.list can never run past
                // its end.
                if (list.Length != e.list.Length) return false;
                for (int i = 0; i < list.Length; i++)
                {
                    // Each pair of entries is compared with UserProfile's != operator, so order
                    // matters: [a, b] and [b, a] are not equal unless those entries compare equal.
                    if (list[i] != e.list[i]) return false;
                }
            }
            if (currentProfileId != (int)e.currentProfileId) return false;
            if (currentProfileIdSpecified != (bool)e.currentProfileIdSpecified) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (list != null)
            {
                // A non-null empty array still writes an empty list element. On reading, no
                // profiles means list is not assigned, so an empty array does not round-trip as an
                // empty array.
                xmlWriter.WriteStartElement(null, "list", null);
                foreach (UserProfile item in list)
                {
                    if (item == null) continue;
                    xmlWriter.WriteStartElement(null, "profile", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();            
                }
                xmlWriter.WriteEndElement();            
            }
            if (currentProfileIdSpecified)
            {
                xmlWriter.WriteElementString("currentProfileId", Convert.ToString(currentProfileId));
            }
        }

        public override void DeserializeProperties(string sXML)
        {
			int element;
            // element starts at 0 and is passed by ref to GetElement, so each call can continue
            // from where the last one stopped. The loop ends when an empty string comes back.
            string node = "";
            ArrayList buf = new ArrayList();
            bool _bcurrentProfileIdSpecified = false;
            element = 0;
            buf.Clear();
            string ele = GetElement(sXML, "list");
            node = GetElement(ele, "profile", ref element);
            while (node != "")
            {
                UserProfile profile = new UserProfile();
                profile.DeserializeProperties(node);
                buf.Add((UserProfile)profile);
                node = GetElement(ele, "profile", ref element);
            }
            // With zero profiles found, list keeps its prior value, which is null on a new
            // response.
            if (buf.Count > 0)
            {
                list = new UserProfile[buf.Count];
                for (int i = 0; i < buf.Count; i++)
                {
                    list[i] = (UserProfile)buf[i];
                }
            }
            // The ref flag is copied into currentProfileIdSpecified so that a later
            // SerializeProperties writes the id only when this read set the flag.
            currentProfileId = GetElementAsInt(sXML, "currentProfileId", ref _bcurrentProfileIdSpecified);
            currentProfileIdSpecified = _bcurrentProfileIdSpecified;
        }
    }
}
