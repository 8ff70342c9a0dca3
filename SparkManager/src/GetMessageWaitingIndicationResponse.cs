/*
 * Response holding one boolean state, written through the base's WriteBoolElement and read with
 * GetElementAsBool under the same state element name. Equality compares state after the base
 * check.
 */
using System;
using System.Xml;

namespace SparkManager
{
  public class GetMessageWaitingIndicationResponse : BaseResponse
  {
    /// <summary>
    /// Bool field, so it is false until a parse or assignment sets it.
    /// </summary>
    public bool state;
    public static bool operator == (GetMessageWaitingIndicationResponse lhs, GetMessageWaitingIndicationResponse rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (GetMessageWaitingIndicationResponse lhs, GetMessageWaitingIndicationResponse rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as GetMessageWaitingIndicationResponse == null)
            return false;
        if (!base.Equals(obj))
            return false;

        GetMessageWaitingIndicationResponse op = (GetMessageWaitingIndicationResponse) obj;

				if (state != op.state) return false;
        return true;
    }

    /// <summary>
    /// state is excluded from the hash; base value only.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
        // The element name state is shared with DeserializeProperties; renaming one side alone
        // breaks the pairing.
        WriteBoolElement(xmlWriter, "state", state);    }

    public override void DeserializeProperties (string sXML)
    {
        state = GetElementAsBool(sXML, "state");
    }

	}

}
