/*
 * A response with no fields of its own; equality is a type check plus the base response's Equals,
 * and the hash is the base's.
 */
using System;

namespace SparkManager
{
  public class SetAttributesShownResponse : BaseResponse
  {
    public static bool operator == (SetAttributesShownResponse lhs, SetAttributesShownResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (SetAttributesShownResponse lhs, SetAttributesShownResponse rhs)
    {
        return !(lhs == rhs);
    }

    /// <summary>
    /// Null or a different type fails the as-cast and returns false before base.Equals runs.
    /// </summary>
    public override bool Equals (Object obj)
    {
        if (obj as SetAttributesShownResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        SetAttributesShownResponse op = (SetAttributesShownResponse) obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	}
}
