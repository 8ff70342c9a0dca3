/*
 * Request to turn monitoring of a named log file on or off, and its response. The request compares
 * and serializes logFile and enabled after the base part. The response has no fields of its own,
 * so its Equals reduces to the type check and the base comparison, and it defines no XML overrides
 * here.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class SetLogMonitoringRequest : BaseRequest
    {
        public string logFile;
        /// <summary>
        /// Written with WriteBoolElement and read back through GetElementAsBool, so both directions
        /// use the shared boolean helpers.
        /// </summary>
        public bool enabled;

        public static bool operator ==(SetLogMonitoringRequest lhs, SetLogMonitoringRequest rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetLogMonitoringRequest lhs, SetLogMonitoringRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A null or differently typed obj becomes null, and the == overload answers from its
            // reference checks without calling back into Equals.
            if (obj as SetLogMonitoringRequest == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            SetLogMonitoringRequest otherObj = (SetLogMonitoringRequest)obj;

            // Check all class specific properties
            if (this.logFile != otherObj.logFile) return false;
            // Both fields must match, so a request turning monitoring on and one turning it off
            // for the same file are unequal.
            if (this.enabled != otherObj.enabled) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {           
            xmlWriter.WriteElementString("logFile", logFile);
            WriteBoolElement(xmlWriter, "enabled", enabled);
        }

        public override void DeserializeProperties(string sXML)
        {
            logFile = GetElement(sXML, "logFile");
            enabled = GetElementAsBool(sXML, "enabled");
        }
    }

    public class SetLogMonitoringResponse : BaseResponse
    {
        public static bool operator ==(SetLogMonitoringResponse lhs, SetLogMonitoringResponse rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(SetLogMonitoringResponse lhs, SetLogMonitoringResponse rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // With no fields of its own, equality rests on this type check and base.Equals alone.
            if (obj as SetLogMonitoringResponse == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            SetLogMonitoringResponse otherObj = (SetLogMonitoringResponse)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }   
}
