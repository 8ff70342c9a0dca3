/*
 * Defines the messages that ask for a shutdown or reboot and that set the allowed shutdown
 * priority, each with an empty response. ShutdownRequest carries four booleans and an integer
 * priority; the booleans are always written, while priority is written only when prioritySpecified
 * is true. On reading, the local flag passed by reference to GetElementAsInt is copied into
 * prioritySpecified, so later serialization follows whatever that helper reported.
 * SetAllowedShutdownPriorityRequest repeats the same optional-priority pattern and has no other
 * fields.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Field initializers give a new request forceLogoff and reboot set to true, waitUntilIdle and
    /// clear set to false, and priority 100 with prioritySpecified false, so a freshly built
    /// request puts no priority into the XML.
    /// </summary>
    public class ShutdownRequest : BaseRequest
    {
        /// <summary>
        /// Force applications to quit if user does not comply with request.
        /// </summary>
        public bool forceLogoff = true;
        /// <summary>
        /// Wait until machine becomes idle.
        /// </summary>
        public bool waitUntilIdle = false;
        /// <summary>
        /// Reboot after shutdown.
        /// </summary>
        public bool reboot = true;
        /// <summary>
        /// Clear re-boot queue.
        /// </summary>
        public bool clear = false;
        /// <summary>
        /// Priority of the shutdown request.
        /// </summary>
        public int priority = 100;
        /// <summary>
        /// Flag to indicate if the priority was specified.
        /// </summary>
        public bool prioritySpecified;

        public override bool Equals(object obj)
        {
            if (obj as ShutdownRequest == null) return false;

            if (!base.Equals(obj)) return false;

            ShutdownRequest request = (ShutdownRequest)obj;

            if (this.forceLogoff != request.forceLogoff) return false;
            if (this.waitUntilIdle != request.waitUntilIdle) return false;
            if (this.reboot != request.reboot) return false;
            if (this.clear != request.clear) return false;
            // Priority is compared even when prioritySpecified is false, so two requests that
            // serialize identically can still be unequal if their unused priority values differ.
            if (this.priority != request.priority) return false;
            if (this.prioritySpecified != request.prioritySpecified) return false;

            return true;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used; none of the shutdown options affect it.
            return base.GetHashCode();
        }

        public static bool operator ==(ShutdownRequest lhs, ShutdownRequest rhs)
        {
            // Reference null checks via object casts avoid re-entering this operator; Equals runs
            // only when both operands exist.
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

        public static bool operator !=(ShutdownRequest lhs, ShutdownRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // The four booleans are always written, whatever their values, so a reader sees each
            // of them explicitly.
            WriteBoolElement(xmlWriter, "forceLogoff", this.forceLogoff);
            WriteBoolElement(xmlWriter, "waitUntilIdle", this.waitUntilIdle);
            WriteBoolElement(xmlWriter, "reboot", this.reboot);
            WriteBoolElement(xmlWriter, "clear", this.clear);
            // Priority is optional in the output: with the defaults (priority 100,
            // prioritySpecified false), no priority element is produced.
            if (this.prioritySpecified)
            {
                xmlWriter.WriteElementString("priority", Convert.ToString(this.priority));
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            // Starts false so that the stored flag reflects only what GetElementAsInt reports
            // through its ref parameter on this call.
            bool prioritySpecified = false;
            this.forceLogoff = GetElementAsBool(sXML, "forceLogoff");
            this.waitUntilIdle = GetElementAsBool(sXML, "waitUntilIdle");
            this.reboot = GetElementAsBool(sXML, "reboot");
            this.clear = GetElementAsBool(sXML, "clear");
            // Priority takes the helper's return value even when the flag stays false, so the
            // initializer value 100 does not survive unless the helper returns it.
            this.priority = GetElementAsInt(sXML, "priority", ref prioritySpecified);
            // Copying the flag means a later SerializeProperties writes priority exactly when this
            // read set the flag.
            this.prioritySpecified = prioritySpecified;
        }
    }


    public class ShutdownResponse : BaseResponse
    {

        public override bool Equals(object obj)
        {
            // No fields of its own, so equality is the type check plus base.Equals.
            if (obj as ShutdownResponse == null) return false;

            if (!base.Equals(obj)) return false;

            ShutdownResponse response = (ShutdownResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(ShutdownResponse lhs, ShutdownResponse rhs)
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

        public static bool operator !=(ShutdownResponse lhs, ShutdownResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }

    /// <summary>
    /// Carries only the optional priority, with the same default of 100 and the same specified-flag
    /// rule as ShutdownRequest.
    /// </summary>
    public class SetAllowedShutdownPriorityRequest : BaseRequest
    {
        /// <summary>
        /// Priority of the shutdown request.
        /// </summary>
        public int priority = 100;
        /// <summary>
        /// Flag to indicate if the priority was specified.
        /// </summary>
        public bool prioritySpecified;

        public override bool Equals(object obj)
        {
            if (obj as SetAllowedShutdownPriorityRequest == null) return false;

            if (!base.Equals(obj)) return false;

            SetAllowedShutdownPriorityRequest request = (SetAllowedShutdownPriorityRequest)obj;

            // As in ShutdownRequest, priority counts toward equality even when it is not flagged
            // as specified.
            if (this.priority != request.priority) return false;
            if (this.prioritySpecified != request.prioritySpecified) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(SetAllowedShutdownPriorityRequest lhs, SetAllowedShutdownPriorityRequest rhs)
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

        public static bool operator !=(SetAllowedShutdownPriorityRequest lhs, SetAllowedShutdownPriorityRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Nothing else is written, so with prioritySpecified false the request serializes with
            // no properties at all.
            if (this.prioritySpecified)
            {
                xmlWriter.WriteElementString("priority", Convert.ToString(this.priority));
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            bool prioritySpecified = false;
            // The ref flag from GetElementAsInt, which starts false, becomes prioritySpecified and
            // decides whether priority is written again.
            this.priority = GetElementAsInt(sXML, "priority", ref prioritySpecified);
            this.prioritySpecified = prioritySpecified;
        }
    }


    public class SetAllowedShutdownPriorityResponse : BaseResponse
    {

        public override bool Equals(object obj)
        {
            // No fields of its own, so equality is the type check plus base.Equals.
            if (obj as SetAllowedShutdownPriorityResponse == null) return false;

            if (!base.Equals(obj)) return false;

            SetAllowedShutdownPriorityResponse response = (SetAllowedShutdownPriorityResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(SetAllowedShutdownPriorityResponse lhs, SetAllowedShutdownPriorityResponse rhs)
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

        public static bool operator !=(SetAllowedShutdownPriorityResponse lhs, SetAllowedShutdownPriorityResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }

}
