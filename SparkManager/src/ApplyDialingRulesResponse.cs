/*
 * Response counterpart holding the original and formatted number with the first and last name,
 * serialized to and parsed from named XML child elements. Equality also requires the base response
 * to match.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class ApplyDialingRulesResponse : BaseResponse
  {
		public string originalNumber;
		public string formattedNumber;
		public string firstName;
		public string lastName;
    /// <summary>
    /// Object casts keep the null checks as reference comparisons, so this operator does not call
    /// itself.
    /// </summary>
    public static bool operator == (ApplyDialingRulesResponse lhs, ApplyDialingRulesResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (ApplyDialingRulesResponse lhs, ApplyDialingRulesResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as ApplyDialingRulesResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        ApplyDialingRulesResponse op = (ApplyDialingRulesResponse) obj;

				if (originalNumber != op.originalNumber) return false;
				if (formattedNumber != op.formattedNumber) return false;
				if (firstName != op.firstName) return false;
				if (lastName != op.lastName) return false;
        return true;
    }

    /// <summary>
    /// The four strings play no part in the hash; only the base supplies it.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
			xmlWriter.WriteElementString("originalNumber", originalNumber);
			// formattedNumber is the only field omitted when null; the other three elements are
			// always written.
			if (formattedNumber != null)
			{
				xmlWriter.WriteElementString("formattedNumber", formattedNumber);
			}
			xmlWriter.WriteElementString("firstName", firstName);
			xmlWriter.WriteElementString("lastName", lastName);
    }

    public override void DeserializeProperties (string sXML)
    {
			originalNumber = GetElement (sXML, "originalNumber"); ;
			// Read by name like the others, even though serialization may have left this element
			// out.
			formattedNumber = GetElement (sXML, "formattedNumber"); ;
			firstName = GetElement (sXML, "firstName"); ;
			lastName = GetElement (sXML, "lastName"); ;
    }

	}
}
