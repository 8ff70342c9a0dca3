/*
 * Signals which areas need tuning: configuration, audio and video. Each area has a value and a
 * Specified flag. SerializeProperties writes an area only when its flag is set.
 * DeserializeProperties sets each flag from the ref result of GetElementAsBool, so the
 * present-or-absent state of each area round-trips. Equality needs the BaseMessage part and all
 * six fields to match.
 */
using System;
using System.Xml;

namespace SparkManager
{
    public class TuningRequiredEvent : BaseMessage
    {
        /// <summary>
        /// Each value is paired with the Specified field after it, and that flag alone decides
        /// whether the value is written.
        /// </summary>
        public bool configuration;
        public bool configurationSpecified;
        public bool audio;
        public bool audioSpecified;
        public bool video;
        public bool videoSpecified;

        /// <summary>
        /// This operator resolves null operands and passes the rest to Equals.
        /// </summary>
        public static bool operator == (TuningRequiredEvent lhs, TuningRequiredEvent rhs) 
        {
            // ref http://msdn.microsoft.com/en-us/library/ms173147.aspx?ppud=4
            // Check for null on left side.
            if (Object.ReferenceEquals(lhs, null)) 
            {
                if (Object.ReferenceEquals(rhs, null)) 
                {
                    // null == null = true.
                    return true;
                }   
                        
                // Only the left side is null.
                return false;
            }
            // Equals handles case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator != (TuningRequiredEvent lhs, TuningRequiredEvent rhs) 
        {
            return !(lhs == rhs);
        }

        public override bool Equals(System.Object obj)
        {
            // If parameter cannot be cast, return false.
            TuningRequiredEvent e = obj as TuningRequiredEvent;

            if((object)e == null)
                return false;

            if (!base.Equals(obj)) return false;

            // Values are compared even when their Specified flag is false, so unsent values can
            // still make two events unequal.
            if (configuration != (bool)e.configuration) return false;
            if (configurationSpecified != (bool)e.configurationSpecified) return false;
            if (audio != (bool)e.audio) return false;
            if (audioSpecified != (bool)e.audioSpecified) return false;
            if (video != (bool)e.video) return false;
            if (videoSpecified != (bool)e.videoSpecified) return false;

            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // Example: configuration true and audio false, both flagged, with videoSpecified
            // false, writes only configuration and audio. After reading that back, videoSpecified
            // is false and video holds whatever GetElementAsBool returned.
            if (configurationSpecified)
            {
                WriteBoolElement(xmlWriter, "configuration", configuration);
            }
            if (audioSpecified)
            {
                WriteBoolElement(xmlWriter, "audio", audio);
            }
            if (videoSpecified)
            {
                WriteBoolElement(xmlWriter, "video", video);
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // Each local flag starts false and is filled by GetElementAsBool through ref, then
            // copied to its field. Every area is handled independently, so one missing element
            // does not affect the others.
            bool _bconfigurationSpecified = false;
            configuration = GetElementAsBool(sXML, "configuration", ref _bconfigurationSpecified);
            configurationSpecified = _bconfigurationSpecified;
            bool _baudioSpecified = false;
            audio = GetElementAsBool(sXML, "audio", ref _baudioSpecified);
            audioSpecified = _baudioSpecified;
            bool _bvideoSpecified = false;
            video = GetElementAsBool(sXML, "video", ref _bvideoSpecified);
            videoSpecified = _bvideoSpecified;
        }
    }
}
