/*
 * A request with no fields of its own; any two instances are equal when the base request considers
 * them equal.
 */
using System;

namespace SparkManager
{
  public class VersionInformationRequest : BaseRequest
  {
    public static bool operator == (VersionInformationRequest lhs, VersionInformationRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (VersionInformationRequest lhs, VersionInformationRequest rhs)
    {
        return !(lhs == rhs);
    }

    /// <summary>
    /// The as-cast rejects null and other types before the base comparison runs.
    /// </summary>
    public override bool Equals (Object obj)
    {
        if (obj as VersionInformationRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        VersionInformationRequest op = (VersionInformationRequest) obj;

        return true;
    }

    /// <summary>
    /// Hash is taken from the base unchanged.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	}
}
