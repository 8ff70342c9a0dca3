/*
 * A response with no added fields: equality needs the same type and base response equality, and
 * the base hash is reused.
 */
using System;

namespace SparkManager
{
  public class SetDialableAttributesResponse : BaseResponse
  {
    /// <summary>
    /// Object casts make the null tests reference comparisons; two nulls are equal, one null is
    /// not, otherwise Equals decides.
    /// </summary>
    public static bool operator == (SetDialableAttributesResponse lhs, SetDialableAttributesResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (SetDialableAttributesResponse lhs, SetDialableAttributesResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as SetDialableAttributesResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        SetDialableAttributesResponse op = (SetDialableAttributesResponse) obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	}
}
