/*
 * Message reporting that a log file changed, carrying the file name and a data string, with value
 * equality and XML read and write of both. Equality checks the base part first and then compares
 * logFile and data as strings by value. The element names written by SerializeProperties are the
 * ones DeserializeProperties looks up.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class LogUpdatedEvent : BaseMessage
    {
        public string logFile;
        public string data;

        public static bool operator ==(LogUpdatedEvent lhs, LogUpdatedEvent rhs)
        {
            if (System.Object.ReferenceEquals(lhs, null) &&
                System.Object.ReferenceEquals(rhs, null))
            {
                // Both null
                return true; ;
            }

            if (System.Object.ReferenceEquals(lhs, null) ||
                System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Return true if the fields match:
            return lhs.Equals(rhs);
        }

        public static bool operator !=(LogUpdatedEvent lhs, LogUpdatedEvent rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // A null obj, or one of another type, becomes null here, and this type's == operator
            // returns before Equals is reached.
            if (obj as LogUpdatedEvent == null) return false;

            if (base.Equals(obj) == false)
            {
                return false;
            }

            LogUpdatedEvent otherObj = (LogUpdatedEvent)obj;

            // Check all class specific properties
            if (this.logFile != otherObj.logFile) return false;
            // string != compares contents, so two null values count as equal and a null value
            // differs from an empty one.
            if (this.data != otherObj.data) return false;
           
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {           
            xmlWriter.WriteElementString("logFile", logFile);
            xmlWriter.WriteElementString("data", data);
        }

        public override void DeserializeProperties(string sXML)
        {
            logFile = GetElement(sXML, "logFile");
            data = GetElement(sXML, "data");
        }
    }
}
