/*
 * Carries a list of voice-mail message ids as a message event, serialized as one repeated
 * VMMMessageId element per id. Deserialization scans the XML with a position cursor, collecting
 * ids into a list until the lookup returns an empty string, and then copies them into the array.
 * Equality treats the array as an ordered sequence and handles a null array on either side.
 */
namespace SparkManager
{
    using System;
    using System.Collections;
    using System.Xml;

    public class VMMMessageDeletedEvent : BaseMessage
    {
        /// <summary>
        /// Array of VMM message ids.
        /// </summary>
        public string[] VMMMessageId;

        public override bool Equals(object obj)
        {
            if (obj as VMMMessageDeletedEvent == null) return false;

            if (!base.Equals(obj)) return false;

            VMMMessageDeletedEvent event2 = (VMMMessageDeletedEvent)obj;

            // Exactly one null array makes the events unequal, while two null arrays fall through
            // to return true.
            if (((this.VMMMessageId == null) && (event2.VMMMessageId != null)) ||
                ((this.VMMMessageId != null) && (event2.VMMMessageId == null)))
            {
                return false;
            }
            else if ((this.VMMMessageId != null) && (event2.VMMMessageId != null))
            {
                // Lengths are checked first and then the ids are compared pairwise in order, so
                // [a, b] does not equal [b, a].
                if (!(this.VMMMessageId.Length == event2.VMMMessageId.Length)) return false;

                for (int i = 0; i < this.VMMMessageId.Length; i++)
                {
                    if (this.VMMMessageId[i] != event2.VMMMessageId[i]) return false;
                }

            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(VMMMessageDeletedEvent lhs, VMMMessageDeletedEvent rhs)
        {
            if ((object)lhs == null && (object)rhs == null)
            {
                return true;
            }
            else if ((object)lhs == null || (object)rhs == null)
            {
                return false;
            }
            else
            {
                return lhs.Equals(rhs);
            }
        }

        public static bool operator !=(VMMMessageDeletedEvent lhs, VMMMessageDeletedEvent rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {

            if (this.VMMMessageId != null)
            {

                foreach (string msgId in this.VMMMessageId)
                {
                    // Each id becomes its own element, all with the same name; a null array writes
                    // nothing.
                    xmlWriter.WriteElementString("VMMMessageId", msgId);

                }
            }


        }


        public override void DeserializeProperties(string sXML)
        {
            int iPos = 0;
            string elementStr = "";
            ArrayList list = new ArrayList();
            iPos = 0;
            list.Clear();

            // iPos is passed by reference so that each call resumes after the previous match,
            // which lets the repeated elements be read one by one.
            elementStr = GetElement(sXML, "VMMMessageId", ref iPos);
            // The scan stops at the first empty result, so an id that reads as an empty string
            // ends the list and any ids after it are not collected.
            while (elementStr != "")
            {
                String msgId = elementStr;
                list.Add(msgId);
                elementStr = GetElement(sXML, "VMMMessageId", ref iPos);
            }

            // When no ids are found, the field keeps its previous value rather than becoming null
            // or empty; two elements a and b produce a two-entry array in that order.
            if (list.Count > 0)
            {
                VMMMessageId = new string[list.Count];
                for (int i = 0; i < list.Count; i++)
                {
                    VMMMessageId[i] = (string)list[i];
                }
            }
        }
    }
}
