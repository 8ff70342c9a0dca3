/*
 * Holds a user profile (an integer id with a flag saying whether it is set, a name, a bandwidth
 * string and optional nested QOSParameters) and converts it to and from XML. profileIdSpecified
 * decides whether profileId is written at all. On read, that flag is set from whether
 * GetElementAsInt reported the element. The nested QOSParameters is written inside a qosParameters
 * element and parsed from that element's text.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class UserProfile : XMLObject
    {
        public int profileId;
        /// <summary>
        /// Gates output of profileId: when false, profileId is not written even if it is non-zero.
        /// </summary>
        public bool profileIdSpecified;
        public string name;
        public string bandwidth;
        public QOSParameters qosParameters;

        public static bool operator ==(UserProfile lhs, UserProfile rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(UserProfile lhs, UserProfile rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {
            UserProfile lhs = obj as UserProfile;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            UserProfile rhs = (UserProfile)obj;

            // profileId is compared even when profileIdSpecified is false, so two unset profiles
            // with different leftover ids are not equal.
            if (profileId != rhs.profileId)
                return false;
            if (profileIdSpecified != rhs.profileIdSpecified)
                return false;
            if (name != rhs.name)
                return false;
            if (bandwidth != rhs.bandwidth)
                return false;
            // Compared through QOSParameters' own != rather than field by field here.
            if (qosParameters != rhs.qosParameters)
                return false;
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
            if (profileIdSpecified)
            {
                xmlWriter.WriteElementString("profileId", Convert.ToString(profileId));
            }
            if (name != (string)null)
            {
                xmlWriter.WriteElementString("name", name);
            }
            if (bandwidth != (string)null)
            {
                xmlWriter.WriteElementString("bandwidth", bandwidth);
            }
            if (qosParameters != (QOSParameters)null)
            {
                xmlWriter.WriteStartElement(null, "qosParameters", null);
                qosParameters.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            bool specified = false;
            // specified is passed by ref so the getter can report whether the element was found,
            // and it is copied to profileIdSpecified immediately.
            profileId = GetElementAsInt(sXML, "profileId", ref specified);
            profileIdSpecified = specified;
            name = GetElement(sXML, "name");
            bandwidth = GetElement(sXML, "bandwidth");
            string qosParameters_element = GetElement(sXML, "qosParameters");
            // Empty qosParameters text means no object is built, and the field keeps its previous
            // value.
            if (qosParameters_element != "")
            {
                qosParameters = new QOSParameters();
                qosParameters.DeserializeProperties(qosParameters_element);
            }
        }
    }
}
