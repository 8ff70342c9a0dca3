/*
 * Reports a video stream's activity with an always-present videoActive flag, three optional mute
 * and hold flags with Specified companions, and an optional VideoInformation. videoActive is
 * always written and read. Each optional flag is written only when its companion is true, and the
 * companion is set from the read. videoInformation is wrapped in its own element when non-null.
 * Equality compares every field, including the Specified flags, and compares the nested
 * VideoInformation through its own operator.
 */
#pragma warning disable 1591

namespace SparkManager
{
    using System.Xml.Serialization;


    public class VideoActivityInformation : XMLObject
    {
    
        /// <summary>
        /// Unlike the other flags it has no Specified companion and is always serialized.
        /// </summary>
        public bool videoActive;
    
        public bool videoLocalMuted;
    
        /// <summary>
        /// Gates whether videoLocalMuted is written. Code that sets videoLocalMuted must also set
        /// this flag for the value to be sent.
        /// </summary>
        public bool videoLocalMutedSpecified;
    
        public bool videoRemoteMuted;
    
        public bool videoRemoteMutedSpecified;
    
        public bool videoHold;
    
        public bool videoHoldSpecified;
    
        /// <summary>
        /// Compared with VideoInformation's overloaded == operator, so separate instances can match
        /// by content.
        /// </summary>
        public VideoInformation videoInformation;

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(VideoActivityInformation lhs, VideoActivityInformation rhs)
        {
            if (((object)lhs) == null && ((object)rhs) == null) { return true; }
            if (((object)lhs) == null || ((object)rhs == null)) { return false; }
            return lhs.Equals(rhs);
        }

        public static bool operator !=(VideoActivityInformation lhs, VideoActivityInformation rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            if ((obj as VideoActivityInformation) == null) {
                return false;
            }

            if (!base.Equals(obj)) {
                return false;
            }

            VideoActivityInformation oCompare = (VideoActivityInformation) obj;

            if (this.videoActive != oCompare.videoActive) {
                return  false;
            }

            if (this.videoLocalMuted != oCompare.videoLocalMuted) {
                return  false;
            }

            if (this.videoLocalMutedSpecified != oCompare.videoLocalMutedSpecified) {
                return  false;
            }

            if (this.videoRemoteMuted != oCompare.videoRemoteMuted) {
                return  false;
            }

            if (this.videoRemoteMutedSpecified != oCompare.videoRemoteMutedSpecified) {
                return  false;
            }

            if (this.videoHold != oCompare.videoHold) {
                return  false;
            }

            if (this.videoHoldSpecified != oCompare.videoHoldSpecified) {
                return  false;
            }

            if (this.videoInformation != oCompare.videoInformation) {
                return  false;
            }

            return true;
        }

        /// <summary>
        /// Returns the base class hash without mixing in any flag.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            // Always written, so a false value still appears in the XML.
            WriteBoolElement(xmlWriter, "videoActive", this.videoActive);

            // An unset Specified flag leaves the element out, so the receiver sees no value at all
            // rather than false.
            if(this.videoLocalMutedSpecified) {
                WriteBoolElement(xmlWriter, "videoLocalMuted", this.videoLocalMuted);
            }
            if(this.videoRemoteMutedSpecified) {
                WriteBoolElement(xmlWriter, "videoRemoteMuted", this.videoRemoteMuted);
            }
            if(this.videoHoldSpecified) {
                WriteBoolElement(xmlWriter, "videoHold", this.videoHold);
            }

            if(this.videoInformation != null)
            {
                // write pure XML.
                xmlWriter.WriteStartElement(null, "videoInformation", null);

                // write properties
                this.videoInformation.SerializeProperties(xmlWriter);

                // write pure XML
                xmlWriter.WriteEndElement();
            }
        }


        public override void DeserializeProperties(string sXML)
        {
            string sValue;
            // Shared across the three optional reads. Each Specified field is copied right after
            // its call, before the next read reuses the variable.
            bool bSpecified = false;

            // Read without a presence result, because videoActive has no Specified flag to record
            // it in.
            this.videoActive = GetElementAsBool(sXML, "videoActive");
            this.videoLocalMuted = GetElementAsBool(sXML, "videoLocalMuted", ref bSpecified);
            this.videoLocalMutedSpecified = bSpecified;
            this.videoRemoteMuted = GetElementAsBool(sXML, "videoRemoteMuted", ref bSpecified);
            this.videoRemoteMutedSpecified = bSpecified;
            this.videoHold = GetElementAsBool(sXML, "videoHold", ref bSpecified);
            this.videoHoldSpecified = bSpecified;

            sValue = GetElement(sXML, "videoInformation");
            // The nested object is created only for non-empty element text. Otherwise
            // videoInformation keeps its current value.
            if (sValue != "")
            {
                this.videoInformation = new VideoInformation();
                this.videoInformation.DeserializeProperties(sValue);
            }
    }
    }
}
