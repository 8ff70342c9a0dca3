using System;
using System.Xml;

using Galdevia.UCA.Logger;


namespace SparkManager
{
    /// <summary>
    ///   This API request requests a media metrics session update of a specified connection and session.
    /// </summary>
    public class GetCurrentSessionMediaMetricsRequest : BaseRequest
    {
        /// <summary>
        ///   Indicates the connection identifier under which the new session is to be created. This is a proprietary extension.
        /// </summary>
        public int connectionId;
        /// <summary>
        ///   Indicates the session identifier for which an update is to be retrieved.
        /// </summary>
        public int sessionId;
        /// <summary>
        ///   An optional XPath query that filters the data returned. This is a proprietary extension.
        /// </summary>
        public string XPathQuery;
        #region Equality and Cloning

        /// <summary>
        /// Uses "is null" so the check does not call this operator again. Null equals only null;
        /// otherwise Equals decides.
        /// </summary>
        public static bool operator ==(GetCurrentSessionMediaMetricsRequest lhs, GetCurrentSessionMediaMetricsRequest rhs)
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

        public static bool operator !=(GetCurrentSessionMediaMetricsRequest lhs, GetCurrentSessionMediaMetricsRequest rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Both ids compare by value and XPathQuery by string content. Any difference makes the
        /// requests unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is GetCurrentSessionMediaMetricsRequest e)) return false;
            if (!base.Equals(obj)) return false;

            if (connectionId != e.connectionId) return false;
            if (sessionId != e.sessionId) return false;
            if (!Equals(XPathQuery, e.XPathQuery)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #region XML Serialization

        /// <summary>
        /// All three elements are always written, whatever the ids or query hold; zero ids go out
        /// as "0".
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            xmlWriter.WriteElementString("sessionId", Convert.ToString(sessionId));
            xmlWriter.WriteElementString("XPathQuery", XPathQuery);

        }

        /// <summary>
        /// Every field is assigned from sXML, unlike the responses, which keep a field when its
        /// element is missing.
        /// </summary>
        public override void DeserializeProperties(string sXML)
        {

            connectionId = GetElementAsInt(sXML, "connectionId");
            sessionId = GetElementAsInt(sXML, "sessionId");
            XPathQuery = GetElement(sXML, "XPathQuery");
        }

        #endregion
    }
}
