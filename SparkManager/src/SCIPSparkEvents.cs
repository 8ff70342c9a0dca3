/*
 * Defines two event messages derived from BaseMessage. Each carries conference, connection and
 * session numbers plus video source data, and converts them to and from XML. ActiveTalkerIdEvent
 * holds a list of source ids written as repeated sourceId elements, while VideoParticipantIdEvent
 * holds one source id and a window id. Each type compares all of its fields in Equals after
 * base.Equals agrees, and routes == and != through it.
 */
using System;
using System.Runtime;
using System.Xml;

namespace SparkManager
{
    public class ActiveTalkerIdEvent : BaseMessage
    {
        public int conferenceId;
        public int connectionId;
        public int sessionId;
        /// <summary>
        /// Holds zero or more ids, serialized as repeated sourceId elements and compared in order.
        /// </summary>
        public uint[] sourceId;

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Only when both sides are set does
        /// Equals run.
        /// </summary>
        public static bool operator ==(ActiveTalkerIdEvent lhs, ActiveTalkerIdEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(ActiveTalkerIdEvent lhs, ActiveTalkerIdEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            ActiveTalkerIdEvent e = obj as ActiveTalkerIdEvent;
            if (e == (ActiveTalkerIdEvent)null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }

            if (conferenceId != e.conferenceId)
            {
                return false;
            }
            if (connectionId != e.connectionId)
            {
                return false;
            }
            if (sessionId != e.sessionId)
            {
                return false;
            }
            // A null array and a zero-length array are treated as different.
            if (sourceId == null && e.sourceId != null || sourceId != null && e.sourceId == null)
            {
                return false;
            }
            if (sourceId != null && e.sourceId != null)
            {
                if (sourceId.Length != e.sourceId.Length)
                {
                    return false;
                }
                for (int x = 0; x < sourceId.Length; x++)
                {
                    if (sourceId[x] != e.sourceId[x])
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
            // Each id is written in decimal, one element per id. A null array writes no sourceId
            // elements at all.
            if (sourceId != null)
            {
                foreach (uint item in sourceId)
                {
                    xmlWriter.WriteElementString("sourceId", Convert.ToString(item));
                }
            }
        }

        /// <summary>
        /// No Specified flags are kept for these fields, so a missing element and a present one are
        /// not told apart here.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {
            int position = 0;
            string sItem = "";
            System.Collections.ArrayList lArray = new System.Collections.ArrayList();

            conferenceId = GetElementAsInt(sXML, "conferenceId");

            connectionId = GetElementAsInt(sXML, "connectionId");

            sessionId = GetElementAsInt(sXML, "sessionId");

            position = 0;
            lArray.Clear();

            // position is shared by ref across the calls over the same string for the repeated
            // sourceId elements, and the loop stops at the first empty string.
            sItem = GetElement(sXML, "sourceId", ref position);
            while (sItem != "")
            {
                // Convert.ToUInt32 throws FormatException for non-numeric text and
                // OverflowException for values outside 0 to 4294967295, such as "-1". Either
                // exception stops the whole read.
                uint item = Convert.ToUInt32(sItem);
                // item is typed uint before it is boxed into the ArrayList, so the (uint) unbox
                // below matches. Unboxing a boxed int as uint would throw InvalidCastException.
                lArray.Add(item);
                sItem = GetElement(sXML, "sourceId", ref position);
            }
            // With no ids read, sourceId is not assigned and keeps its prior value.
            if (lArray.Count > 0)
            {
                sourceId = new uint[lArray.Count];
                for (int i = 0; i < lArray.Count; ++i)
                {
                    sourceId[i] = (uint)lArray[i];
                }
            }
        }
    }

    /// <summary>
    /// Single-source counterpart of ActiveTalkerIdEvent that adds windowId. Every field is written
    /// on each call.
    /// </summary>
    public class VideoParticipantIdEvent : BaseMessage
    {
        public int conferenceId;
        public int connectionId;
        public int sessionId;
        public uint sourceId;
        public int windowId;

        public static bool operator ==(VideoParticipantIdEvent lhs, VideoParticipantIdEvent rhs)
        {
            if ((Object)lhs == null && (Object)rhs == null)
            {
                return true;
            }
            else if ((Object)lhs == null || (Object)rhs == null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(VideoParticipantIdEvent lhs, VideoParticipantIdEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            VideoParticipantIdEvent e = obj as VideoParticipantIdEvent;
            if (e == (VideoParticipantIdEvent)null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }

            if (conferenceId != e.conferenceId)
            {
                return false;
            }
            if (connectionId != e.connectionId)
            {
                return false;
            }
            if (sessionId != e.sessionId)
            {
                return false;
            }
            if (sourceId != e.sourceId)
            {
                return false;
            }
            if (windowId != e.windowId)
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
            xmlWriter.WriteElementString("sourceId", Convert.ToString(sourceId));
            xmlWriter.WriteElementString("windowId", Convert.ToString(windowId));
        }

        public override void DeserializeProperties(string sXML)
        {
            conferenceId = GetElementAsInt(sXML, "conferenceId");

            connectionId = GetElementAsInt(sXML, "connectionId");

            sessionId = GetElementAsInt(sXML, "sessionId");

            // Read as unsigned to match the uint field. None of these five values keeps a
            // Specified flag.
            sourceId = GetElementAsUInt(sXML, "sourceId");

            windowId = GetElementAsInt(sXML, "windowId");
        }
    }
}
