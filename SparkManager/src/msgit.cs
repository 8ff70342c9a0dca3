/*
 * Defines the VoIP statistics event and the request and response messages that start and end audio
 * monitoring for a connection or a conference. Every type has a null-aware == and != that defer to
 * Equals, an Equals that checks the runtime type and base.Equals before the fields added here, and
 * a GetHashCode that returns the base hash. The connection and conference identifiers are
 * optional: each has a Specified flag that decides whether its element is written, and on reading
 * the flag is filled in from the ref argument of GetElementAsInt. The two response types add no
 * fields of their own.
 */
using System;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Event carrying VoIP statistics.
    /// </summary>
    public class VoIPStatisticsEvent : BaseMessage
    {
        /// <summary>
        /// Connection Id. This property is not valid when conferenceIdSpecified is True.
        /// </summary>
        public int connectionId;

        /// <summary>
        /// Boolean value describing if connectionId property has valid value.
        /// </summary>
        public bool connectionIdSpecified;

        /// <summary>
        /// Conference Id. This property is not valid when connectionIdSpecified is True.
        /// </summary>
        public int conferenceId;

        /// <summary>
        /// Boolean value describing if conferenceId property has valid value.
        /// </summary>
        public bool conferenceIdSpecified;

        /// <summary>
        /// Number of discarded packets. 
        /// </summary>
        public int discardedPackets;

        /// <summary>
        /// Number of dropped packets.
        /// </summary>
        public int droppedPackets;

        /// <summary>
        /// Jitter buffer size in milliseconds.
        /// </summary>
        public int jitterBuffer;

        /// <summary>
        /// Receive delay in milliseconds.
        /// </summary>
        public int receiveDelay;

        /// <summary>
        /// Direction of the call. Either "Send", "Receive" or "Undefined".
        /// </summary>
        public string direction;

        /// <summary>
        /// Specifies if silence suppression has been applied or not.
        /// </summary>
        public bool silenceSuppressionApplied;

        /// <summary>
        /// Specifies if measured statistics are valid or not.
        /// </summary>
        public bool validData;

        /// <summary>
        /// Specifies name of applicable codec.
        /// </summary>
        public string codecName;

        /// <summary>
        /// Packet Loss.
        /// </summary>
        public int packetLoss;

        /// <summary>
        /// Determines the packetization delay.
        /// </summary>
        public int packetizationDelay;
        
        #region Operator ==
        /// <summary>
        /// Casting to System.Object keeps the null tests from calling this operator recursively;
        /// two nulls are equal, one null is not, otherwise Equals decides.
        /// </summary>
        public static bool operator ==(VoIPStatisticsEvent lhs, VoIPStatisticsEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(VoIPStatisticsEvent lhs, VoIPStatisticsEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        public override bool Equals(object obj)
        {
            // The as cast gives null for null or another type, and the overloaded == on two nulls
            // returns true, so such arguments are rejected here.
            if (obj as VoIPStatisticsEvent == (VoIPStatisticsEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            VoIPStatisticsEvent myObj = (VoIPStatisticsEvent)obj;

            // Identifiers are compared even when their Specified flag is false. Two events that
            // both omit connectionId can therefore still be unequal if their unsent connectionId
            // values differ.
            if (connectionId != myObj.connectionId)
                return false;

            if (connectionIdSpecified != myObj.connectionIdSpecified)
                return false;

            if (conferenceId != myObj.conferenceId)
                return false;

            if (conferenceIdSpecified != myObj.conferenceIdSpecified)
                return false;

            if (discardedPackets != myObj.discardedPackets)
                return false;
            
            if (droppedPackets != myObj.droppedPackets)
                return false;
            
            if (jitterBuffer != myObj.jitterBuffer)
                return false;
            
            if (receiveDelay != myObj.receiveDelay)
                return false;
            
            // direction and codecName are compared as strings, ordinally and case-sensitively, so
            // "Send" and "send" differ.
            if (direction != myObj.direction)
                return false;
            
            if (silenceSuppressionApplied != myObj.silenceSuppressionApplied)
                return false;
            
            if (validData != myObj.validData)
                return false;
            
            if (codecName != myObj.codecName)
                return false;
            
            if (packetLoss != myObj.packetLoss)
                return false;
            
            if (packetizationDelay != myObj.packetizationDelay)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        /// <summary>
        /// Returns the base hash; none of the statistics fields contribute to it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// connectionId and conferenceId are written only when their flag is true. If both flags
        /// are set both elements appear, and if neither is set neither does. The counters, delays,
        /// direction, flags and codec name follow in every case.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            if (connectionIdSpecified == true)
            {
                xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            }
            if (conferenceIdSpecified == true)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
            // Counters and delays are written as decimal text, for example a jitterBuffer of 40
            // becomes a jitterBuffer element containing 40.
            xmlWriter.WriteElementString("discardedPackets", Convert.ToString(discardedPackets));
            xmlWriter.WriteElementString("droppedPackets", Convert.ToString(droppedPackets));
            xmlWriter.WriteElementString("jitterBuffer", Convert.ToString(jitterBuffer));
            xmlWriter.WriteElementString("receiveDelay", Convert.ToString(receiveDelay));
            xmlWriter.WriteElementString("direction", direction);
            WriteBoolElement(xmlWriter, "silenceSuppressionApplied", silenceSuppressionApplied);
            WriteBoolElement(xmlWriter, "validData", validData);
            xmlWriter.WriteElementString("codecName", codecName);
            xmlWriter.WriteElementString("packetLoss", Convert.ToString(packetLoss));
            xmlWriter.WriteElementString("packetizationDelay", Convert.ToString(packetizationDelay));
        }

        /// <summary>
        /// Each identifier lookup fills isSpecified through its ref argument, and the flag is
        /// copied into its field right after that lookup, before the same local is reused for
        /// conferenceId.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            bool isSpecified = false;
            this.connectionId = GetElementAsInt(sXML, "connectionId", ref isSpecified);
            this.connectionIdSpecified = isSpecified;
            this.conferenceId = GetElementAsInt(sXML, "conferenceId", ref isSpecified);
            this.conferenceIdSpecified = isSpecified;
            // The remaining fields are read without a presence flag, so an element that is not
            // present gives whatever GetElementAsInt, GetElement or GetElementAsBool return in
            // that case.
            this.discardedPackets = GetElementAsInt(sXML, "discardedPackets");
            this.droppedPackets = GetElementAsInt(sXML, "droppedPackets");
            this.jitterBuffer = GetElementAsInt(sXML, "jitterBuffer");
            this.receiveDelay = GetElementAsInt(sXML, "receiveDelay");
            this.direction = GetElement(sXML, "direction");
            this.silenceSuppressionApplied = GetElementAsBool(sXML, "silenceSuppressionApplied");
            this.validData = GetElementAsBool(sXML, "validData");
            this.codecName = GetElement(sXML, "codecName");
            this.packetLoss = GetElementAsInt(sXML, "packetLoss");
            this.packetizationDelay = GetElementAsInt(sXML, "packetizationDelay");
        }
    } // class VoIPStatisticsEvent

    /// <summary>
    /// Request message to start AudioMonitor
    /// </summary>
    public class StartAudioMonitorRequest : BaseRequest
    {
        /// <summary>
        /// Connection Id OR Conference Id must be passed in along with the request.
        /// </summary>
        public int connectionId;

        /// <summary>
        /// Boolean value describing if connectionId property has valid value.
        /// </summary>
        public bool connectionIdSpecified;

        /// <summary>
        /// Connection Id OR Conference Id must be passed in along with the request.
        /// </summary>
        public int conferenceId;

        /// <summary>
        /// Boolean value describing if conferenceId property has valid value.
        /// </summary>
        public bool conferenceIdSpecified;
        
        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(StartAudioMonitorRequest lhs, StartAudioMonitorRequest rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(StartAudioMonitorRequest lhs, StartAudioMonitorRequest rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Compares both identifiers and both flags after the type check and base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartAudioMonitorRequest == (StartAudioMonitorRequest)null)
                return false;

            if (!base.Equals(obj))
                return false;

            StartAudioMonitorRequest myObj = (StartAudioMonitorRequest)obj;

            // As in VoIPStatisticsEvent, an identifier is compared even when its flag is false.
            if (connectionId != myObj.connectionId)
                return false;

            if (connectionIdSpecified != myObj.connectionIdSpecified)
                return false;

            if (conferenceId != myObj.conferenceId)
                return false;

            if (conferenceIdSpecified != myObj.conferenceIdSpecified)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Writes only the identifiers whose flag is set. A request with neither flag set produces
        /// an empty body, and nothing here checks that exactly one of them is chosen.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            if (connectionIdSpecified == true)
            {
                xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            }
            if (conferenceIdSpecified == true)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
        }

        /// <summary>
        /// The flag for each identifier comes from the ref argument of its lookup and is copied
        /// before the local is reused for the next one.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            bool isSpecified = false;
            this.connectionId = GetElementAsInt(sXML, "connectionId", ref isSpecified);
            this.connectionIdSpecified = isSpecified;
            this.conferenceId = GetElementAsInt(sXML, "conferenceId", ref isSpecified);
            this.conferenceIdSpecified = isSpecified;
        }
    } // class StartAudioMonitorRequest

    /// <summary>
    /// Response message for StartAudioMonitor.
    /// </summary>
    public class StartAudioMonitorResponse : BaseResponse
    {
        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(StartAudioMonitorResponse lhs, StartAudioMonitorResponse rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(StartAudioMonitorResponse lhs, StartAudioMonitorResponse rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Adds no fields, so equality is the type check plus base.Equals, and serialization is
        /// inherited unchanged from BaseResponse.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as StartAudioMonitorResponse == (StartAudioMonitorResponse)null)
                return false;

            if (!base.Equals(obj))
                return false;

            StartAudioMonitorResponse myObj = (StartAudioMonitorResponse)obj;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    } // class StartAudioMonitorResponse

    /// <summary>
    /// Request message key to stop AudioMonitor.
    /// </summary>
    public class EndAudioMonitorRequest : BaseRequest
    {
        /// <summary>
        /// Connection Id OR Conference Id must be passed in along with the request.
        /// </summary>
        public int connectionId;

        /// <summary>
        /// Boolean value describing if connectionId property has valid value.
        /// </summary>
        public bool connectionIdSpecified;

        /// <summary>
        /// Connection Id OR Conference Id must be passed in along with the request.
        /// </summary>
        public int conferenceId;

        /// <summary>
        /// Boolean value describing if conferenceId property has valid value.
        /// </summary>
        public bool conferenceIdSpecified;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(EndAudioMonitorRequest lhs, EndAudioMonitorRequest rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(EndAudioMonitorRequest lhs, EndAudioMonitorRequest rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Mirrors StartAudioMonitorRequest: both identifiers and both flags are compared,
        /// identifiers even when unspecified.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndAudioMonitorRequest == (EndAudioMonitorRequest)null)
                return false;

            if (!base.Equals(obj))
                return false;

            EndAudioMonitorRequest myObj = (EndAudioMonitorRequest)obj;

            if (connectionId != myObj.connectionId)
                return false;

            if (connectionIdSpecified != myObj.connectionIdSpecified)
                return false;

            if (conferenceId != myObj.conferenceId)
                return false;

            if (conferenceIdSpecified != myObj.conferenceIdSpecified)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Writes only the identifiers whose flag is set, under the same element names as
        /// StartAudioMonitorRequest, so the two requests have identically shaped bodies.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            if (connectionIdSpecified == true)
            {
                xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            }
            if (conferenceIdSpecified == true)
            {
                xmlWriter.WriteElementString("conferenceId", Convert.ToString(conferenceId));
            }
        }

        /// <summary>
        /// Each Specified flag is taken from its own lookup and stored before the shared local is
        /// reused.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            bool isSpecified = false;
            this.connectionId = GetElementAsInt(sXML, "connectionId", ref isSpecified);
            this.connectionIdSpecified = isSpecified;
            this.conferenceId = GetElementAsInt(sXML, "conferenceId", ref isSpecified);
            this.conferenceIdSpecified = isSpecified;
        }
    } // class EndAudioMonitorRequest

    /// <summary>
    /// Response for EndAudioMonitorRequest
    /// </summary>
    public class EndAudioMonitorResponse : BaseResponse
    {
        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(EndAudioMonitorResponse lhs, EndAudioMonitorResponse rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(EndAudioMonitorResponse lhs, EndAudioMonitorResponse rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Adds no fields, so equality reduces to the type check and base.Equals, and serialization
        /// is left to BaseResponse.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as EndAudioMonitorResponse == (EndAudioMonitorResponse)null)
                return false;

            if (!base.Equals(obj))
                return false;

            EndAudioMonitorResponse myObj = (EndAudioMonitorResponse)obj;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    } // class EndAudioMonitorResponse
}
