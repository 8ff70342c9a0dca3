/*
 * A request type with no fields of its own: equality defers entirely to the base request after a
 * type check, and no serialization is overridden here.
 */
using System;

namespace SparkManager
{
  public class CancelSignalingLinkRecoveryRequest : BaseRequest
  {
    public static bool operator == (CancelSignalingLinkRecoveryRequest lhs, CancelSignalingLinkRecoveryRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (CancelSignalingLinkRecoveryRequest lhs, CancelSignalingLinkRecoveryRequest rhs)
    {
        return !(lhs == rhs);
    }

    /// <summary>
    /// An object of another type, or null, fails the as-cast and is unequal; op is cast but no
    /// field needs comparing.
    /// </summary>
    public override bool Equals (Object obj)
    {
        if (obj as CancelSignalingLinkRecoveryRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        CancelSignalingLinkRecoveryRequest op = (CancelSignalingLinkRecoveryRequest) obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	}
}
