/*
 * A fieldless request whose identity is its type: Equals passes only for another instance of this
 * class that the base request also considers equal.
 */
using System;

namespace SparkManager
{
  public class GetMessageWaitingIndicationRequest : BaseRequest
  {
    /// <summary>
    /// Both null gives true, one null gives false; the object casts avoid re-entering this
    /// operator.
    /// </summary>
    public static bool operator == (GetMessageWaitingIndicationRequest lhs, GetMessageWaitingIndicationRequest rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (GetMessageWaitingIndicationRequest lhs, GetMessageWaitingIndicationRequest rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as GetMessageWaitingIndicationRequest == null)
            return false;
        if (!base.Equals(obj))
            return false;

        GetMessageWaitingIndicationRequest op = (GetMessageWaitingIndicationRequest) obj;

        return true;
    }

    /// <summary>
    /// No fields here, so the base hash is returned as is.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	}
}
