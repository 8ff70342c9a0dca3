/*
 * Event message reporting message-waiting status: a flag, an int named IsPrimaryMWIaddress, an
 * address string and an unread count. Each is written as its own XML element and read back by the
 * same name, ints via Convert.ToString and GetElementAsInt. Equality compares all four after the
 * base message.
 */
using System;
using System.Xml;

namespace SparkManager

{
  public class MessageWaitingIndicationEvent : BaseMessage
  {
    public bool messagewaiting;
    public int IsPrimaryMWIaddress;
    public string MsgWtAddress;
    public int TotalUnReadMessages;
    public static bool operator == (MessageWaitingIndicationEvent lhs, MessageWaitingIndicationEvent rhs)
    {
        if ((object) lhs == null && (object) rhs == null)
            return true;

        if ((object) lhs == null || (object) rhs == null)
            return false;

        return lhs.Equals(rhs);
    }

    public static bool operator != (MessageWaitingIndicationEvent lhs, MessageWaitingIndicationEvent rhs)
    {
        return !(lhs == rhs);
    }

    public override bool Equals (Object obj)
    {
        if (obj as MessageWaitingIndicationEvent == null)
            return false;
        if (!base.Equals(obj))
            return false;

        MessageWaitingIndicationEvent op = (MessageWaitingIndicationEvent) obj;

				if (messagewaiting != op.messagewaiting) return false;
				if (IsPrimaryMWIaddress != op.IsPrimaryMWIaddress) return false;
				if (MsgWtAddress != op.MsgWtAddress) return false;
				if (TotalUnReadMessages != op.TotalUnReadMessages) return false;
        return true;
    }

    /// <summary>
    /// None of the four fields affects the hash.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public override void SerializeProperties (XmlTextWriter xmlWriter)
    {
      // The flag's element is named message-waiting, not after the field, and
      // DeserializeProperties must use the same spelling.
      WriteBoolElement(xmlWriter, "message-waiting", messagewaiting);
						// Integers go out as text, so a TotalUnReadMessages of 3 is written as
						// "3"; MsgWtAddress is written even when null.
						xmlWriter.WriteElementString ("IsPrimaryMWIaddress", Convert.ToString (IsPrimaryMWIaddress));
						xmlWriter.WriteElementString ("MsgWtAddress", MsgWtAddress);
						xmlWriter.WriteElementString ("TotalUnReadMessages", Convert.ToString (TotalUnReadMessages));
    }

    public override void DeserializeProperties (string sXML)
    {
        messagewaiting = GetElementAsBool(sXML, "message-waiting");
							IsPrimaryMWIaddress = GetElementAsInt (sXML, "IsPrimaryMWIaddress" );
							MsgWtAddress = GetElement (sXML, "MsgWtAddress");
							TotalUnReadMessages = GetElementAsInt (sXML, "TotalUnReadMessages" );
    }
	}
}
