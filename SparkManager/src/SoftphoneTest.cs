/*
 * Defines messages for network diagnostics: a status event, a ping request with its reply, and a
 * Dot1x credentials request with a reply carrying a user id and password. Each type writes every
 * one of its own fields as one XML element, converting integers with Convert.ToString. The fields
 * are read back by the same element names through the base helpers GetElement, GetElementAsInt and
 * GetElementAsBool. Equality checks the concrete type, then base.Equals, then each declared field,
 * and == and != defer to Equals after handling nulls by reference. Hash codes come only from the
 * base class, so none of the fields declared here affect them.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Carries six fields, two strings and four integers, all of which are written and all of which
    /// are compared.
    /// </summary>
    public class NetworkStatusEvent : BaseMessage
    {
        /// <summary>
        /// Type of event.
        /// </summary>
        public string type;
        /// <summary>
        /// Id of the client this event is being sent to.
        /// </summary>
        public int clientId;
        /// <summary>
        /// Id of the request this event is associated with.
        /// </summary>
        public int requestId;
        /// <summary>
        /// Status code associated with the request.
        /// </summary>
        public int statusCode;
        /// <summary>
        /// Time taken for the request to complete.
        /// </summary>
        public int timeOut;
        /// <summary>
        /// Data associated with this request.
        /// </summary>
        public string data;

        public override bool Equals(object obj)
        {
            if (obj as NetworkStatusEvent == null) return false;

            if (!base.Equals(obj)) return false;

            NetworkStatusEvent request = (NetworkStatusEvent)obj;

            // Every field takes part, including data and timeOut, so two events that differ only
            // in their payload text are unequal.
            if (this.type != request.type) return false;
            if (this.clientId != request.clientId) return false;
            if (this.requestId != request.requestId) return false;
            if (this.statusCode != request.statusCode) return false;
            if (this.timeOut != request.timeOut) return false;
            if (this.data != request.data) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // The hash ignores all six fields and returns only the base hash.
            return base.GetHashCode();
        }

        public static bool operator ==(NetworkStatusEvent lhs, NetworkStatusEvent rhs)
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

        public static bool operator !=(NetworkStatusEvent lhs, NetworkStatusEvent rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Unlike the settings messages, no null check guards the string fields here, so a null
            // type or data is passed straight to WriteElementString.
            xmlWriter.WriteElementString("type", this.type);
            // Integers are written as decimal text, so a statusCode of 200 becomes 200, and they
            // are read back with GetElementAsInt.
            xmlWriter.WriteElementString("clientId", Convert.ToString(this.clientId));
            xmlWriter.WriteElementString("requestId", Convert.ToString(this.requestId));
            xmlWriter.WriteElementString("statusCode", Convert.ToString(this.statusCode));
            xmlWriter.WriteElementString("timeOut", Convert.ToString(this.timeOut));
            xmlWriter.WriteElementString("data", this.data);

        }

        public override void DeserializeProperties(string sXML)
        {
            // Reads the six elements by the names used in SerializeProperties; renaming an element
            // means changing it in both places.
            this.type = GetElement(sXML, "type");
            this.clientId = GetElementAsInt(sXML, "clientId");
            this.requestId = GetElementAsInt(sXML, "requestId");
            this.statusCode = GetElementAsInt(sXML, "statusCode");
            this.timeOut = GetElementAsInt(sXML, "timeOut");
            this.data = GetElement(sXML, "data");
        }
    }

    /// <summary>
    /// Ping request carrying the address to reach and how many attempts to make.
    /// </summary>
    public class NetworkPingRequest : BaseRequest
    {
        /// <summary>
        /// IP address of the remote machine.
        /// </summary>
        public string remoteAddress;
        /// <summary>
        /// Number of attempts to make.
        /// </summary>
        public int numAttempts;

        public override bool Equals(object obj)
        {
            if (obj as NetworkPingRequest == null) return false;

            if (!base.Equals(obj)) return false;

            NetworkPingRequest request = (NetworkPingRequest)obj;

            // Both the address string and the attempt count must match.
            if (this.remoteAddress != request.remoteAddress) return false;
            if (this.numAttempts != request.numAttempts) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(NetworkPingRequest lhs, NetworkPingRequest rhs)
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

        public static bool operator !=(NetworkPingRequest lhs, NetworkPingRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // numAttempts is written as decimal text, so 4 becomes 4.
            xmlWriter.WriteElementString("remoteAddress", this.remoteAddress);
            xmlWriter.WriteElementString("numAttempts", Convert.ToString(this.numAttempts));

        }

        public override void DeserializeProperties(string sXML)
        {
            this.remoteAddress = GetElement(sXML, "remoteAddress");
            // Both fields are overwritten from the XML on each call.
            this.numAttempts = GetElementAsInt(sXML, "numAttempts");
        }
    }


    /// <summary>
    /// Ping reply reporting the address with counts sent and received; for example, numSent 4 and
    /// numReceived 3 means one of four attempts got no reply.
    /// </summary>
    public class NetworkPingResponse : BaseResponse
    {
        /// <summary>
        /// IP address of the remote machine.
        /// </summary>
        public string remoteAddress;
        /// <summary>
        /// Number of attempts that were made.
        /// </summary>
        public int numSent;
        /// <summary>
        /// Number of successful pings.
        /// </summary>
        public int numReceived;

        public override bool Equals(object obj)
        {
            if (obj as NetworkPingResponse == null) return false;

            if (!base.Equals(obj)) return false;

            NetworkPingResponse response = (NetworkPingResponse)obj;

            // The address and both counts must all match for two replies to be equal.
            if (this.remoteAddress != response.remoteAddress) return false;
            if (this.numSent != response.numSent) return false;
            if (this.numReceived != response.numReceived) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(NetworkPingResponse lhs, NetworkPingResponse rhs)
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

        public static bool operator !=(NetworkPingResponse lhs, NetworkPingResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // All three fields are written without conditions, and the counts are written as
            // decimal text.
            xmlWriter.WriteElementString("remoteAddress", this.remoteAddress);
            xmlWriter.WriteElementString("numSent", Convert.ToString(this.numSent));
            xmlWriter.WriteElementString("numReceived", Convert.ToString(this.numReceived));

        }

        public override void DeserializeProperties(string sXML)
        {
            this.remoteAddress = GetElement(sXML, "remoteAddress");
            this.numSent = GetElementAsInt(sXML, "numSent");
            this.numReceived = GetElementAsInt(sXML, "numReceived");
        }
    }

    /// <summary>
    /// Asks for Dot1x credentials; its only property is the failure flag, which is false by
    /// default.
    /// </summary>
    public class Dot1xCredentialsRequest : BaseRequest
    {
        public bool failure = false;


        public override bool Equals(object obj)
        {
            if (obj as Dot1xCredentialsRequest == null) return false;

            if (!base.Equals(obj)) return false;

            Dot1xCredentialsRequest request = (Dot1xCredentialsRequest)obj;

            // The failure flag is the only field this request compares beyond the base.
            if (this.failure != request.failure) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(Dot1xCredentialsRequest lhs, Dot1xCredentialsRequest rhs)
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

        public static bool operator !=(Dot1xCredentialsRequest lhs, Dot1xCredentialsRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The failure flag is always written, including its default false value.
            WriteBoolElement(xmlWriter, "failure", this.failure);
        }

        public override void DeserializeProperties(string sXML)
        {
            this.failure = GetElementAsBool(sXML, "failure");
        }
    }

    /// <summary>
    /// Reply holding a user id and password as plain strings, written and compared like any other
    /// field.
    /// </summary>
    public class Dot1xCredentialsResponse : BaseResponse
    {
        /// <summary>
        /// Userid to be used for login.
        /// </summary>
        public string userid;
        /// <summary>
        /// Password to be used for login.
        /// </summary>
        public string password;

        public override bool Equals(object obj)
        {
            if (obj as Dot1xCredentialsResponse == null) return false;

            if (!base.Equals(obj)) return false;

            Dot1xCredentialsResponse response = (Dot1xCredentialsResponse)obj;

            // Both strings are compared by value, and null matches only null.
            if (this.userid != response.userid) return false;
            if (this.password != response.password) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(Dot1xCredentialsResponse lhs, Dot1xCredentialsResponse rhs)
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

        public static bool operator !=(Dot1xCredentialsResponse lhs, Dot1xCredentialsResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Neither string is checked for null before it is written.
            xmlWriter.WriteElementString("userid", this.userid);
            xmlWriter.WriteElementString("password", this.password);

        }

        public override void DeserializeProperties(string sXML)
        {
            // Both fields are replaced by whatever GetElement returns for their element names.
            this.userid = GetElement(sXML, "userid");
            this.password = GetElement(sXML, "password");
        }
    }

}
