/*
 * Reports stream and capability states for a connection and session as three lists of
 * MediaInformation: local transmit (tx), local receive (rx) and far end. The ids carry Specified
 * flags that gate their XML elements and are set on read from element presence. Each list is
 * written as repeated elements named after the field. On read, those names are scanned in turn
 * using a shared position counter and scratch list. Equality compares ids, flags and all three
 * lists item by item.
 */
using System;
using System.Collections;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This message is sent when received remote stream and capabilities information have been updated.
    /// </summary>
    public class SignalCapabilitiesEvent : BaseMessage
    {
        /// <summary>
        ///   Identifies the endpoint connection.
        /// </summary>
        public int connectionId;
        /// <summary>
        ///   Specifies whether the related Xml element should be serialized.
        /// </summary>
        public bool connectionIdSpecified;
        /// <summary>
        ///   Identifies the conference session.
        /// </summary>
        public int sessionId;
        /// <summary>
        ///   Specifies whether the related Xml element should be serialized.
        /// </summary>
        public bool sessionIdSpecified;
        /// <summary>
        ///   The local endpoint transmission states.
        /// </summary>
        public MediaInformation[] tx;
        /// <summary>
        ///   The local endpoint receiving states.
        /// </summary>
        public MediaInformation[] rx;
        /// <summary>
        ///   The remote endpoint states.
        /// </summary>
        public MediaInformation[] farEnd;
        #region Equality and Cloning

        /// <summary>
        /// "is null" keeps the null checks from re-entering this operator; two nulls are equal and
        /// a single null is not.
        /// </summary>
        public static bool operator ==(SignalCapabilitiesEvent lhs, SignalCapabilitiesEvent rhs)
        {
            if (lhs is null && rhs is null)
            {
                return true;
            }
            else if (lhs is null || rhs is null)
            {
                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(SignalCapabilitiesEvent lhs, SignalCapabilitiesEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is SignalCapabilitiesEvent e)) return false;
            if (!base.Equals(obj)) return false;

            // Ids are compared regardless of their Specified flags.
            if (connectionId != e.connectionId) return false;
            if (connectionIdSpecified != e.connectionIdSpecified) return false;
            if (sessionId != e.sessionId) return false;
            if (sessionIdSpecified != e.sessionIdSpecified) return false;
            // Each list follows the same rule: null differs from non-null, lengths must match, and
            // items are compared in order through object.Equals. For example, tx of [a, b] versus
            // [b, a] is unequal.
            if ((tx is null && e.tx is object) || (tx is object && e.tx is null))
            {
                return false;
            }

            if (tx is object && e.tx is object)
            {
                if (tx.Length != e.tx.Length) return false;
                for (int i = 0; i < tx.Length; i++)
                {
                    if (!Equals(tx[i], e.tx[i])) return false;
                }
            }

            // rx uses the same null, length and ordered item checks as tx.
            if ((rx is null && e.rx is object) || (rx is object && e.rx is null))
            {
                return false;
            }

            if (rx is object && e.rx is object)
            {
                if (rx.Length != e.rx.Length) return false;
                for (int i = 0; i < rx.Length; i++)
                {
                    if (!Equals(rx[i], e.rx[i])) return false;
                }
            }

            // farEnd gets the same checks; only when all three lists match does Equals return
            // true.
            if ((farEnd is null && e.farEnd is object) || (farEnd is object && e.farEnd is null))
            {
                return false;
            }

            if (farEnd is object && e.farEnd is object)
            {
                if (farEnd.Length != e.farEnd.Length) return false;
                for (int i = 0; i < farEnd.Length; i++)
                {
                    if (!Equals(farEnd[i], e.farEnd[i])) return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // None of the ids or lists feed the hash; only the base part does.
            return base.GetHashCode();
        }

        #endregion
        #region XML Serialization

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Example: connectionIdSpecified true, sessionIdSpecified false, tx of two items, rx
            // null and farEnd empty writes connectionId and two tx elements, and nothing else.
            if (connectionIdSpecified)
            {
                xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            }
            if (sessionIdSpecified)
            {
                xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
            }
            if (tx is object)
            {
                foreach (MediaInformation item in tx)
                {
                    // Null items are skipped, so the read-back array can be shorter than the one
                    // written.
                    if (item is null) continue;
                    xmlWriter.WriteStartElement(null, "tx", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            if (rx is object)
            {
                foreach (MediaInformation item in rx)
                {
                    if (item is null) continue;
                    xmlWriter.WriteStartElement(null, "rx", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }
            if (farEnd is object)
            {
                foreach (MediaInformation item in farEnd)
                {
                    if (item is null) continue;
                    xmlWriter.WriteStartElement(null, "farEnd", null);
                    item.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            int iPos;
            string sOneElementString;
            ArrayList arrayList = new ArrayList();
            bool elementExists = false;

            connectionId = GetElementAsInt(sXML, "connectionId", ref elementExists);
            // The flag copies elementExists right after each call, before the variable is reused
            // for sessionId.
            connectionIdSpecified = elementExists;
            sessionId = GetElementAsInt(sXML, "sessionId", ref elementExists);
            sessionIdSpecified = elementExists;
            // The position and scratch list are reset before each list; without the Clear, the
            // shared ArrayList would carry tx entries into rx.
            iPos = 0;
            arrayList.Clear();
            sOneElementString = GetElement(sXML, "tx", ref iPos);
            // GetElement advances iPos past each match, so each pass reads the next "tx" element.
            // The first empty result ends the loop.
            while (sOneElementString != "")
            {
                // A fresh MediaInformation per element keeps entries separate; each parses only
                // the text of its own element.
                MediaInformation resultEntry = new MediaInformation();
                resultEntry.DeserializeProperties(sOneElementString);
                arrayList.Add(resultEntry);

                sOneElementString = GetElement(sXML, "tx", ref iPos);
            }
            // Only a non-empty result replaces tx; with no elements, the field keeps its previous
            // value. Because an empty array writes nothing, it reads back this way rather than as
            // an empty array.
            if (arrayList.Count > 0)
            {
                tx = new MediaInformation[arrayList.Count];
                for (int index = 0; index < arrayList.Count; index++)
                {
                    tx[index] = (MediaInformation)arrayList[index];
                }
            }
            // Same scan for rx, starting again from position 0.
            iPos = 0;
            arrayList.Clear();
            sOneElementString = GetElement(sXML, "rx", ref iPos);
            while (sOneElementString != "")
            {
                MediaInformation resultEntry = new MediaInformation();
                resultEntry.DeserializeProperties(sOneElementString);
                arrayList.Add(resultEntry);

                sOneElementString = GetElement(sXML, "rx", ref iPos);
            }
            if (arrayList.Count > 0)
            {
                rx = new MediaInformation[arrayList.Count];
                for (int index = 0; index < arrayList.Count; index++)
                {
                    rx[index] = (MediaInformation)arrayList[index];
                }
            }
            // Same scan for farEnd; element order in the XML fixes the order of the rebuilt array.
            iPos = 0;
            arrayList.Clear();
            sOneElementString = GetElement(sXML, "farEnd", ref iPos);
            while (sOneElementString != "")
            {
                MediaInformation resultEntry = new MediaInformation();
                resultEntry.DeserializeProperties(sOneElementString);
                arrayList.Add(resultEntry);

                sOneElementString = GetElement(sXML, "farEnd", ref iPos);
            }
            if (arrayList.Count > 0)
            {
                farEnd = new MediaInformation[arrayList.Count];
                for (int index = 0; index < arrayList.Count; index++)
                {
                    farEnd[index] = (MediaInformation)arrayList[index];
                }
            }
        }

        #endregion
    }
}
