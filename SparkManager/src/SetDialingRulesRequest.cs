/*
 * Request message carrying a DialingRules object, with value equality and XML conversion. The
 * rules are wrapped in a dialingRules element and serialize their own contents inside it. On
 * input, the text of that element is given to a new DialingRules to parse.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SetDialingRulesRequest : BaseRequest
    {

        public DialingRules dialingRules;

        public static bool operator ==(SetDialingRulesRequest lhs, SetDialingRulesRequest rhs)
        {
            // ReferenceEquals is used so this operator does not call itself when testing for null.
            if(ReferenceEquals(lhs, null) && ReferenceEquals(rhs, null))
            {
	            return true;
            }

            if(ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
	            return false;
            }

            // Both operands exist, so the overridden Equals compares values.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetDialingRulesRequest lhs, SetDialingRulesRequest rhs)
        {
            return  !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Null or another type is unequal. Base fields are compared ahead of dialingRules.
            if (obj as SetDialingRulesRequest == null) return false;
            else if (!base.Equals(obj)) return false;

            SetDialingRulesRequest msg = (SetDialingRulesRequest)obj;
            if(dialingRules != msg.dialingRules) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Null rules produce no element, not an empty one.
            if(dialingRules != null) 
            {
                xmlWriter.WriteStartElement(null, "dialingRules", null);
                dialingRules.SerializeProperties(xmlWriter);
                xmlWriter.WriteEndElement();
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            string sElement;
            
            sElement = GetElement(sXML, "dialingRules");
            // A missing or empty element leaves dialingRules unchanged, which is null on a new
            // object.
            if(sElement != "") 
            {
                dialingRules = new DialingRules();
                dialingRules.DeserializeProperties(sElement);
            }

        }


    }


}
