/*
 * Holds softphone connection and dialing settings, all as strings: SIP and license server
 * addresses, LDAP server details, and dial-plan prefixes and codes. SerializeProperties always
 * writes the two server addresses but writes each of the other nine only when it is not null.
 * DeserializeProperties assigns all eleven from their elements. Equals compares all eleven strings
 * by value once base.Equals agrees, and == wraps it with null handling.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SoftphoneSettings: XMLObject
    {
        public string sipServerAddr;
        public string licenseServerAddr;
        public string ldapServer;
        /// <summary>
        /// The port is kept as text, so "0389" and "389" compare unequal.
        /// </summary>
        public string ldapServerPort;
        public string ldapTopDN;
        public string dpOutsideLinePrefix;
        public string dpInternationalPrefix;
        public string dpCountryCode;
        public string dpAreaCode;
        public string dpLongDistancePrefix;
        public string dpLocalCallPrefix;

        /// <summary>
        /// Object casts keep the null tests as reference checks so this operator does not recurse.
        /// Both null is equal; one null is not.
        /// </summary>
        public static bool operator ==(SoftphoneSettings lhs, SoftphoneSettings rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(SoftphoneSettings lhs, SoftphoneSettings rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(Object obj)
        {

            SoftphoneSettings lhs = obj as SoftphoneSettings;
            // Uses the overloaded == above, which returns false for a non-null lhs against null
            // without reaching Equals.
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            SoftphoneSettings rhs = (SoftphoneSettings)obj;

            // String != compares contents, and a null field equals only another null field.
            if (sipServerAddr != rhs.sipServerAddr)
                return false;
            if (licenseServerAddr != rhs.licenseServerAddr)
                return false;
            if (ldapServer != rhs.ldapServer)
                return false;
            if (ldapServerPort != rhs.ldapServerPort)
                return false;
            if (ldapTopDN != rhs.ldapTopDN)
                return false;
            if (dpOutsideLinePrefix != rhs.dpOutsideLinePrefix)
                return false;
            if (dpInternationalPrefix != rhs.dpInternationalPrefix)
                return false;
            if (dpCountryCode != rhs.dpCountryCode)
                return false;
            if (dpAreaCode != rhs.dpAreaCode)
                return false;
            if (dpLongDistancePrefix != rhs.dpLongDistancePrefix)
                return false;
            if (dpLocalCallPrefix != rhs.dpLocalCallPrefix)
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
            // These two addresses are written even when null, unlike the optional fields below.
            xmlWriter.WriteElementString("sipServerAddr", sipServerAddr);
            xmlWriter.WriteElementString("licenseServerAddr", licenseServerAddr);
            // A null optional field produces no element, which keeps an unset value out of the
            // output.
            if (ldapServer != null)
            {
                xmlWriter.WriteElementString("ldapServer", ldapServer);
            }
            if (ldapServerPort != null)
            {
                xmlWriter.WriteElementString("ldapServerPort", ldapServerPort);
            }
            if (ldapTopDN != null)
            {
                xmlWriter.WriteElementString("ldapTopDN", ldapTopDN);
            }
            if (dpOutsideLinePrefix != null)
            {
                xmlWriter.WriteElementString("dpOutsideLinePrefix", dpOutsideLinePrefix);
            }
            if (dpInternationalPrefix != null)
            {
                xmlWriter.WriteElementString("dpInternationalPrefix", dpInternationalPrefix);
            }
            if (dpCountryCode != null)
            {
                xmlWriter.WriteElementString("dpCountryCode", dpCountryCode);
            }
            if (dpAreaCode != null)
            {
                xmlWriter.WriteElementString("dpAreaCode", dpAreaCode);
            }
            if (dpLongDistancePrefix != null)
            {
                xmlWriter.WriteElementString("dpLongDistancePrefix", dpLongDistancePrefix);
            }
            if (dpLocalCallPrefix != null)
            {
                xmlWriter.WriteElementString("dpLocalCallPrefix", dpLocalCallPrefix);
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // Every field is assigned here whether or not its element was written. A field that
            // was null before serializing comes back as whatever GetElement returns for a missing
            // element.
            sipServerAddr = GetElement(sXML, "sipServerAddr");
            licenseServerAddr = GetElement(sXML, "licenseServerAddr");
            ldapServer = GetElement(sXML, "ldapServer");
            ldapServerPort = GetElement(sXML, "ldapServerPort");
            ldapTopDN = GetElement(sXML, "ldapTopDN");
            dpOutsideLinePrefix = GetElement(sXML, "dpOutsideLinePrefix");
            dpInternationalPrefix = GetElement(sXML, "dpInternationalPrefix");
            dpCountryCode = GetElement(sXML, "dpCountryCode");
            dpAreaCode = GetElement(sXML, "dpAreaCode");
            dpLongDistancePrefix = GetElement(sXML, "dpLongDistancePrefix");
            dpLocalCallPrefix = GetElement(sXML, "dpLocalCallPrefix");
        }
    }
}
