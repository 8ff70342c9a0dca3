/*
 * Carries a request to change attributes of one conference, identified by conferenceId, as
 * optional boolean settings. Each setting pairs a value with a Specified flag. SerializeProperties
 * writes a setting's element only when its flag is true. DeserializeProperties sets each flag from
 * its own lookup, so an omitted setting reads back as unspecified rather than as false. The == and
 * != operators go through Equals, which requires base equality and then matches every value and
 * every flag.
 */
using System;
using System.Xml;
using Galdevia.UCA.Logger;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace SparkManager
{
    public class ChangeConferenceAttributeRequest : BaseRequest
    {
        public int conferenceId;
        public bool lectureMode;
        /// <summary>
        /// Controls whether lectureMode is written at all; the same value-and-flag pairing holds
        /// for the four settings below.
        /// </summary>
        public bool lectureModeSpecified;
        public bool enableLock;
        public bool enableLockSpecified;
        public bool continueAfterModeratorHangup;
        public bool continueAfterModeratorHangupSpecified;
        public bool enableVideo;
        public bool enableVideoSpecified;
        public bool enableEntryExitTones;
        public bool enableEntryExitTonesSpecified;
        #region Compare Operators

        public static bool operator ==(ChangeConferenceAttributeRequest lhs, ChangeConferenceAttributeRequest rhs)
        {
            // if both objects are null, return true
            if ((lhs as Object) == null && (rhs as Object) == null)
            {
                return true;
            }
            // by using object as Type, if the object is null, it will automatically set it to null
            else if (((object)lhs == null) || ((object)rhs == null))
            {
                return false;
            }

            // Both operands are non-null here; casting to object in the checks above keeps them
            // from calling this operator again.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ChangeConferenceAttributeRequest lhs, ChangeConferenceAttributeRequest rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // This check calls the overloaded == with a null operand, which returns true for a
            // null obj or one of another type, so neither case reaches the cast below.
            if (obj as ChangeConferenceAttributeRequest == null) return false;
            if (base.Equals(obj) == false) return false;

            ChangeConferenceAttributeRequest compareTo = (ChangeConferenceAttributeRequest)obj;
            // Flags are compared as well as values. For example, enableLock false with its flag
            // set is not equal to enableLock false with its flag clear.
            if (conferenceId != compareTo.conferenceId) return false;
            if (lectureMode != compareTo.lectureMode) return false;
            if (lectureModeSpecified != compareTo.lectureModeSpecified) return false;
            if (enableLock != compareTo.enableLock) return false;
            if (enableLockSpecified != compareTo.enableLockSpecified) return false;
            if (continueAfterModeratorHangup != compareTo.continueAfterModeratorHangup) return false;
            if (continueAfterModeratorHangupSpecified != compareTo.continueAfterModeratorHangupSpecified) return false;
            if (enableVideo != compareTo.enableVideo) return false;
            if (enableVideoSpecified != compareTo.enableVideoSpecified) return false;
            if (enableEntryExitTones != compareTo.enableEntryExitTones) return false;
            if (enableEntryExitTonesSpecified != compareTo.enableEntryExitTonesSpecified) return false;
            return true; 
        }

        // override GetHashCode so that when you override == and !=, you don't get compiler warnings
        // warning CS0661: 'Conference' defines operator == or operator != but does not override Object.GetHashCode()

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

    
        #region XML Methods

        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            // conferenceId is written unconditionally, so an id that was never set goes out as 0.
            xmlWriter.WriteElementString("conferenceId", System.Convert.ToString(conferenceId));
            if (lectureModeSpecified)
            {
                WriteBoolElement(xmlWriter, "lectureMode", lectureMode);
            }
            if (enableLockSpecified)
            {
                WriteBoolElement(xmlWriter, "enableLock", enableLock);
            }
            if (continueAfterModeratorHangupSpecified)
            {
                WriteBoolElement(xmlWriter, "continueAfterModeratorHangup", continueAfterModeratorHangup);
            }
            if (enableVideoSpecified)
            {
                WriteBoolElement(xmlWriter, "enableVideo", enableVideo);
            }
            if (enableEntryExitTonesSpecified)
            {
                WriteBoolElement(xmlWriter, "enableEntryExitTones", enableEntryExitTones);
            }
        }

        public override void DeserializeProperties(string sXML)
        {
            // One flag is shared by every lookup below. Each Specified field must be copied right
            // after its own GetElementAsBool call, before the next call can change the flag.
            bool Specified = false;

            conferenceId = GetElementAsInt(sXML, "conferenceId");
            lectureMode = GetElementAsBool(sXML, "lectureMode", ref Specified);
            lectureModeSpecified = Specified;
            enableLock = GetElementAsBool(sXML, "enableLock", ref Specified);
            enableLockSpecified = Specified;
            continueAfterModeratorHangup = GetElementAsBool(sXML, "continueAfterModeratorHangup", ref Specified);
            continueAfterModeratorHangupSpecified = Specified;
            enableVideo = GetElementAsBool(sXML, "enableVideo", ref Specified);
            enableVideoSpecified = Specified;
            enableEntryExitTones = GetElementAsBool(sXML, "enableEntryExitTones", ref Specified);
            enableEntryExitTonesSpecified = Specified;
        }
        #endregion    
    }
}
