/*
 * A response type with no fields of its own, whose equality reduces to a type check followed by
 * the base response's Equals; hashing is likewise the base's.
 */
using System;

namespace SparkManager
{
  public class CancelSignalingLinkRecoveryResponse : BaseResponse
  {
    /// <summary>
    /// Reference checks via object casts: both null is equal, exactly one null is unequal,
    /// otherwise Equals decides.
    /// </summary>
    public static bool operator == (CancelSignalingLinkRecoveryResponse lhs, CancelSignalingLinkRecoveryResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (CancelSignalingLinkRecoveryResponse lhs, CancelSignalingLinkRecoveryResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as CancelSignalingLinkRecoveryResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        CancelSignalingLinkRecoveryResponse op = (CancelSignalingLinkRecoveryResponse) obj;

        return true;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	}
}
