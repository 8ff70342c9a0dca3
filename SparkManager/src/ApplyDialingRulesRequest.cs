/*
 * Carries a phone number plus first and last name as a request, writing them as child XML elements
 * and reading them back by name. Equality adds the three strings to whatever the base request
 * compares.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class ApplyDialingRulesRequest : BaseRequest
  {
		public string number;
		public string firstName;
		public string lastName;
    /// <summary>
    /// Casts to object so the null checks compare references instead of calling this operator
    /// again; two nulls are equal, one null is not.
    /// </summary>
    public static bool operator == (ApplyDialingRulesRequest lhs, ApplyDialingRulesRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (ApplyDialingRulesRequest lhs, ApplyDialingRulesRequest rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as ApplyDialingRulesRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        ApplyDialingRulesRequest op = (ApplyDialingRulesRequest) obj;

				if (number != op.number) return false;
				if (firstName != op.firstName) return false;
				if (lastName != op.lastName) return false;
        return true;
    }

    /// <summary>
    /// Hash comes only from the base, so number and the names do not affect it.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
			xmlWriter.WriteElementString("number", number);
			xmlWriter.WriteElementString("firstName", firstName);
			xmlWriter.WriteElementString("lastName", lastName);
    }

    public override void DeserializeProperties (string sXML)
    {
			number = GetElement (sXML, "number"); ;
			firstName = GetElement (sXML, "firstName"); ;
			lastName = GetElement (sXML, "lastName"); ;
    }

	}
}
