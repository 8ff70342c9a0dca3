/*
 * Holds quality-of-service options (four flags plus the DSCP and tag8021p integers) and converts
 * them to and from XML, one element per field. Bools go through WriteBoolElement and
 * GetElementAsBool; ints go through decimal text and GetElementAsInt. Equals compares all six
 * fields by value once base.Equals agrees, and == wraps it with null handling.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class QOSSetting : XMLObject
    {
        public bool enableWLANQoS;
        public bool autoDwnlQoSParam;
        public bool useVPN;
        public bool wirelessAdapterPresent;
        public int DSCP;
        public int tag8021p;

        /// <summary>
        /// Object casts keep the null tests as reference checks. Both null is equal; one null is
        /// not.
        /// </summary>
        public static bool operator ==(QOSSetting lhs, QOSSetting rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
                return (true);
            else if ((Object)lhs == null || (Object)rhs == null)
                return (false);
            else
                return (lhs.Equals(rhs));
        }

        public static bool operator !=(QOSSetting lhs, QOSSetting rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Fields are compared in declaration order, and the first mismatch returns false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            QOSSetting lhs = obj as QOSSetting;
            if (lhs == null)
                return false;
            else if (!base.Equals(obj))
                return false;

            QOSSetting rhs = (QOSSetting)obj;

            if (enableWLANQoS != rhs.enableWLANQoS)
                return false;
            if (autoDwnlQoSParam != rhs.autoDwnlQoSParam)
                return false;
            if (useVPN != rhs.useVPN)
                return false;
            if (wirelessAdapterPresent != rhs.wirelessAdapterPresent)
                return false;
            if (DSCP != rhs.DSCP)
                return false;
            if (tag8021p != rhs.tag8021p)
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
            WriteBoolElement(xmlWriter, "enableWLANQoS", enableWLANQoS);
            WriteBoolElement(xmlWriter, "autoDwnlQoSParam", autoDwnlQoSParam);
            WriteBoolElement(xmlWriter, "useVPN", useVPN);
            WriteBoolElement(xmlWriter, "wirelessAdapterPresent", wirelessAdapterPresent);
            // Written as plain decimal text, so 46 becomes "46". No range is checked on write or
            // read.
            xmlWriter.WriteElementString("DSCP", Convert.ToString(DSCP));
            xmlWriter.WriteElementString("tag8021p", Convert.ToString(tag8021p));
        }

        /// <summary>
        /// Element names here mirror SerializeProperties exactly, including the case of DSCP, so a
        /// change to one side must be made on the other.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            enableWLANQoS = GetElementAsBool(sXML, "enableWLANQoS");
            autoDwnlQoSParam = GetElementAsBool(sXML, "autoDwnlQoSParam");
            useVPN = GetElementAsBool(sXML, "useVPN");
            wirelessAdapterPresent = GetElementAsBool(sXML, "wirelessAdapterPresent");
            DSCP = GetElementAsInt(sXML, "DSCP");
            tag8021p = GetElementAsInt(sXML, "tag8021p");
        }
    }
}
