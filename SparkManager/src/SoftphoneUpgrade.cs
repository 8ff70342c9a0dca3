/*
 * Defines the upgrade request, its response and a status event that reports upgrade progress. The
 * request and response carry no fields and do not override serialization, so their equality is the
 * concrete type check plus base.Equals. UpgradeStatusEvent always writes state, writes progress
 * only when progressSpecified is set, and writes file only when it is non-null. Reading copies the
 * ref flag from GetElementAsInt into progressSpecified, so the optional progress element is
 * written again only when that flag was set.
 */
namespace SparkManager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Has no fields; two requests are equal whenever their base fields are.
    /// </summary>
    public class UpgradeRequest : BaseRequest
    {

        public override bool Equals(object obj)
        {
            if (obj as UpgradeRequest == null) return false;

            if (!base.Equals(obj)) return false;

            UpgradeRequest request = (UpgradeRequest)obj;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(UpgradeRequest lhs, UpgradeRequest rhs)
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

        public static bool operator !=(UpgradeRequest lhs, UpgradeRequest rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }

    public class UpgradeResponse : BaseResponse
    {

        public override bool Equals(object obj)
        {
            // Has no fields; equality is the type check plus base.Equals.
            if (obj as UpgradeResponse == null) return false;

            if (!base.Equals(obj)) return false;

            UpgradeResponse response = (UpgradeResponse)obj;


            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public static bool operator ==(UpgradeResponse lhs, UpgradeResponse rhs)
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

        public static bool operator !=(UpgradeResponse lhs, UpgradeResponse rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }
    }

    /// <summary>
    /// Status event whose progress is optional, using the same value-plus-specified-flag pattern as
    /// the shutdown priority.
    /// </summary>
    public class UpgradeStatusEvent : BaseMessage
    {
        /// <summary>
        /// Current state of the upgrade.
        /// </summary>
        public string state;
        /// <summary>
        /// Current upgrade progress.
        /// </summary>
        public int progress;
        /// <summary>
        /// Flag to indicate if the progress was specified.
        /// </summary>
        public bool progressSpecified;
        /// <summary>
        /// Current file being upgraded.
        /// </summary>
        public string file;

        public override bool Equals(object obj)
        {
            if (obj as UpgradeStatusEvent == null) return false;

            if (!base.Equals(obj)) return false;

            UpgradeStatusEvent request = (UpgradeStatusEvent)obj;

            if (this.state != request.state) return false;
            // Progress is compared even when progressSpecified is false, so an unflagged progress
            // value still affects equality.
            if (this.progress != request.progress) return false;
            if (this.progressSpecified != request.progressSpecified) return false;
            if (this.file != request.file) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(UpgradeStatusEvent lhs, UpgradeStatusEvent rhs)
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

        public static bool operator !=(UpgradeStatusEvent lhs, UpgradeStatusEvent rhs)
        {
            if (lhs == rhs) return false;
            else return true;
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // State has no null check and is always written.
            xmlWriter.WriteElementString("state", this.state);
            // With progressSpecified true, a progress of 40 writes a progress element containing
            // 40; with the flag false, nothing is written whatever the value.
            if (this.progressSpecified)
            {
                xmlWriter.WriteElementString("progress", Convert.ToString(this.progress));
            }
            // File is omitted when null, but an empty string is still written.
            if (this.file != null)
            {
                xmlWriter.WriteElementString("file", this.file);
            }

        }

        public override void DeserializeProperties(string sXML)
        {
            // The flag starts false and changes only through the ref argument to GetElementAsInt.
            bool progressSpecified = false;
            this.state = GetElement(sXML, "state");
            this.progress = GetElementAsInt(sXML, "progress", ref progressSpecified);
            this.progressSpecified = progressSpecified;
            // File is assigned from GetElement whether or not the element was written, so whether
            // a later serialization emits it depends on GetElement returning null.
            this.file = GetElement(sXML, "file");
        }
    }

}
