/*
 * Defines the XML notification messages for audio device selection, mute state, device lists, CPU
 * limit alerts, keypad digits, volume changes and per-call connection details, each deriving from
 * BaseMessage. Every type pairs a null-aware == and != that defer to Equals with an Equals that
 * checks the runtime type and base.Equals before comparing the fields added here, and a
 * GetHashCode that returns the base hash. All types except PPMVolumeUpdateEvent write one child
 * element per field in SerializeProperties and read it back by the same name in
 * DeserializeProperties, using inherited helpers such as GetElement and WriteBoolElement.
 * AudioDeviceStatusEvent goes further and nests DeviceStatus objects inside list wrapper elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace SparkManager
{
    /// <summary>
    /// Event sent by Spark Web UI for AudioDeviceSelection notification. 
    /// </summary>
    public class AudioDeviceSelectionEvent : BaseMessage
    {
        /// <summary>
        /// Selected playback audio device.
        /// </summary>
        public string selectedPlaybackDevice;

        /// <summary>
        /// Determines if playback device is specified by the user.
        /// </summary>
        public bool preferredPlaybackDevice;

        /// <summary>
        /// Determines if the play back audio device has changed. 
        /// </summary>
        public bool activePlaybackChanged;

        /// <summary>
        /// Selected ringer device.
        /// </summary>
        public string selectedRingerDevice;

        /// <summary>
        /// Determines if ringer device is specified by the user.
        /// </summary>
        public bool preferredRingerDevice;

        /// <summary>
        /// Determines if the ringer device has changed. 
        /// </summary>
        public bool activeRingerChanged;

        /// <summary>
        /// Selected microphone device.
        /// </summary>
        public string selectedMicrophoneDevice;

        /// <summary>
        /// Determines if microphone device is user specified.
        /// </summary>
        public bool preferredMicrophoneDevice;

        /// <summary>
        /// Determines if the microphone device has changed. 
        /// </summary>
        public bool activeMicrophoneChanged;

        #region Operator ==
        /// <summary>
        /// Casting both operands to System.Object makes these null tests plain reference
        /// comparisons; writing lhs == null here would call this same operator again and recurse
        /// without end. Two nulls are equal, exactly one null is unequal, and two instances fall
        /// through to Equals.
        /// </summary>
        public static bool operator ==(AudioDeviceSelectionEvent lhs, AudioDeviceSelectionEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(AudioDeviceSelectionEvent lhs, AudioDeviceSelectionEvent rhs)
        {
            // Defined as the negation of ==, so the same null handling applies and the two
            // operators can never disagree.
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        public override bool Equals(object obj)
        {
            // The as cast yields null both for a null argument and for an object of another type.
            // The overloaded == then sees two nulls and returns true, so such arguments are
            // rejected before the hard cast below.
            if (obj as AudioDeviceSelectionEvent == (AudioDeviceSelectionEvent)null)
                return false;

            // Fields owned by the base message are compared first, so a difference there decides
            // the result before any device field is looked at.
            if (!base.Equals(obj))
                return false;

            // The type test above guarantees obj is an AudioDeviceSelectionEvent, so this cast
            // cannot throw.
            AudioDeviceSelectionEvent myObj = (AudioDeviceSelectionEvent)obj;

            // String == compares ordinally and case-sensitively, and two null names count as
            // equal; a null name and an empty name do not.
            if(selectedPlaybackDevice != myObj.selectedPlaybackDevice)
                return false;

            if (preferredPlaybackDevice != myObj.preferredPlaybackDevice)
                return false;

            if (activePlaybackChanged != myObj.activePlaybackChanged)
                return false;

            if(selectedRingerDevice != myObj.selectedRingerDevice)
                return false;

            if (preferredRingerDevice != myObj.preferredRingerDevice)
                return false;

            if (activeRingerChanged != myObj.activeRingerChanged)
                return false;

            if(selectedMicrophoneDevice != myObj.selectedMicrophoneDevice)
                return false;

            if (preferredMicrophoneDevice != myObj.preferredMicrophoneDevice)
                return false;

            if (activeMicrophoneChanged != myObj.activeMicrophoneChanged)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        /// <summary>
        /// Returns only the base hash, so the nine device fields take no part in it and events that
        /// differ only in those fields share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes nine child elements in the fixed order playback, ringer, microphone, each group
        /// as device name, preferred flag and changed flag. The names are written as plain text,
        /// while the flags go through WriteBoolElement so every boolean in these messages is
        /// formatted by the same helper.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("selectedPlaybackDevice", this.selectedPlaybackDevice);
            WriteBoolElement(xmlWriter, "preferredPlaybackDevice", this.preferredPlaybackDevice);
            WriteBoolElement(xmlWriter, "activePlaybackChanged", this.activePlaybackChanged);
            xmlWriter.WriteElementString("selectedRingerDevice", this.selectedRingerDevice);
            WriteBoolElement(xmlWriter, "preferredRingerDevice", this.preferredRingerDevice);
            WriteBoolElement(xmlWriter, "activeRingerChanged", this.activeRingerChanged);
            xmlWriter.WriteElementString("selectedMicrophoneDevice", this.selectedMicrophoneDevice);
            WriteBoolElement(xmlWriter, "preferredMicrophoneDevice", this.preferredMicrophoneDevice);
            WriteBoolElement(xmlWriter, "activeMicrophoneChanged", this.activeMicrophoneChanged);
        }

        /// <summary>
        /// Looks each field up by element name in the raw XML string. Each name here must match the
        /// one SerializeProperties writes, otherwise that field does not survive a round trip even
        /// though the others still do.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            this.selectedPlaybackDevice = GetElement(sXML, "selectedPlaybackDevice");
            this.preferredPlaybackDevice = GetElementAsBool(sXML, "preferredPlaybackDevice");
            this.activePlaybackChanged = GetElementAsBool(sXML, "activePlaybackChanged");
            this.selectedRingerDevice = GetElement(sXML, "selectedRingerDevice");
            this.preferredRingerDevice = GetElementAsBool(sXML, "preferredRingerDevice");
            this.activeRingerChanged = GetElementAsBool(sXML, "activeRingerChanged");
            this.selectedMicrophoneDevice = GetElement(sXML, "selectedMicrophoneDevice");
            this.preferredMicrophoneDevice = GetElementAsBool(sXML, "preferredMicrophoneDevice");
            this.activeMicrophoneChanged = GetElementAsBool(sXML, "activeMicrophoneChanged");
        }
    } // class AudioDeviceSelectionEvent

    
    /// <summary>
    /// Event sent by Spark Web UI for DeviceMuteStatus notification. 
    /// </summary>    
    public class DeviceMuteStatusEvent : BaseMessage
    {
        /// <summary>
        /// Name of the selected playback audio device in Call Preferences page.
        /// </summary>
        public string playbackName;

        /// <summary>
        /// Determines if the selected playback device is muted in Call Preferences page.
        /// </summary>
        public bool isPlaybackMuted;

        /// <summary>
        /// Name of the selected ringer device in Call Preferences page.
        /// </summary>
        public string ringerName;

        /// <summary>
        /// Determines if the selected ringer device is muted in Call Preferences page.
        /// </summary>
        public bool isRingerMuted;

        /// <summary>
        /// Name of the selected microphone device in Call Preferences page.
        /// </summary>
        public string microphoneName;

        /// <summary>
        /// Determines if the selected microphone device is muted in Call Preferences page.
        /// </summary>
        public bool isMicrophoneMuted;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern as the other message types: reference checks through
        /// System.Object, then Equals.
        /// </summary>
        public static bool operator ==(DeviceMuteStatusEvent lhs, DeviceMuteStatusEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(DeviceMuteStatusEvent lhs, DeviceMuteStatusEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        public override bool Equals(object obj)
        {
            // Rejects null and other types through the overloaded == on two nulls, before the cast
            // further down.
            if (obj as DeviceMuteStatusEvent == (DeviceMuteStatusEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            DeviceMuteStatusEvent myObj = (DeviceMuteStatusEvent)obj;

            // The comparison order (playback, microphone, ringer) differs from the declaration
            // order of the fields, but all six fields are checked and the first mismatch returns
            // false.
            if (playbackName != myObj.playbackName)
                return false;

            if (isPlaybackMuted != myObj.isPlaybackMuted)
                return false;

            if(microphoneName != myObj.microphoneName)
                return false;

            if (isMicrophoneMuted != myObj.isMicrophoneMuted)
                return false;

            if(ringerName != myObj.ringerName)
                return false;

            if (isRingerMuted != myObj.isRingerMuted)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        /// <summary>
        /// The base hash alone is used; the names and mute flags added here do not change it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// Writes playback, then microphone, then ringer, which is not the declaration order. The
        /// playback and microphone names are written whatever their value, but the ringer name is
        /// written only when set, and the ringer mute flag is written in every case.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("playbackName", playbackName);
            WriteBoolElement(xmlWriter, "isPlaybackMuted", isPlaybackMuted);
            xmlWriter.WriteElementString("microphoneName", microphoneName);
            WriteBoolElement(xmlWriter, "isMicrophoneMuted", isMicrophoneMuted);
            // Example: ringerName null with isRingerMuted true writes an isRingerMuted element but
            // no ringerName element, so on reading ringerName receives whatever GetElement returns
            // for a name that is not present.
            if (ringerName != null)
            {
                xmlWriter.WriteElementString("ringerName", ringerName);
            }
            WriteBoolElement(xmlWriter, "isRingerMuted", isRingerMuted);
        }

        /// <summary>
        /// Reads all six fields by element name; the order of these lookups has no bearing on the
        /// order in which SerializeProperties wrote them.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            this.playbackName = GetElement(sXML, "playbackName");
            this.isPlaybackMuted = GetElementAsBool(sXML, "isPlaybackMuted");
            this.microphoneName = GetElement(sXML, "microphoneName");
            this.isMicrophoneMuted = GetElementAsBool(sXML, "isMicrophoneMuted");
            this.ringerName = GetElement(sXML, "ringerName");
            this.isRingerMuted = GetElementAsBool(sXML, "isRingerMuted");
        }
    } // class DeviceMuteStatusEvent

    
    /// <summary>
    /// Event sent by Spark Web UI for AudioDeviceStatus notification.
    /// </summary>
    public class AudioDeviceStatusEvent : BaseMessage
    {
        /// <summary>
        /// List of attached PlayBack audio devices for notification.
        /// </summary>
        public DeviceStatus[] playbackList;

        /// <summary>
        /// List of attached Ringer audio devices for notification.
        /// </summary>
        public DeviceStatus[] ringerList;

        /// <summary>
        /// List of attached Microphone audio devices for notification.
        /// </summary>
        public DeviceStatus[] microphoneList;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals for two
        /// instances.
        /// </summary>
        public static bool operator ==(AudioDeviceStatusEvent lhs, AudioDeviceStatusEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(AudioDeviceStatusEvent lhs, AudioDeviceStatusEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// The three device lists are compared one after another with identical rules, after the
        /// type check and base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as AudioDeviceStatusEvent == (AudioDeviceStatusEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            AudioDeviceStatusEvent myObj = (AudioDeviceStatusEvent)obj;

            // A null list and a non-null list are unequal even when the non-null one is empty, so
            // null and a zero-length array are kept distinct.
            if ((playbackList == null && myObj.playbackList != null) ||
                (playbackList != null && myObj.playbackList == null))
            {
                return false;
            }
            else
            {
                if (playbackList != null && myObj.playbackList != null)
                {
                    // Lists of different lengths differ. Lists of equal length are compared
                    // position by position, so the same devices in another order make the events
                    // unequal.
                    if (playbackList.Length != myObj.playbackList.Length)
                        return false;

                    for (int i = 0; i < playbackList.Length; i++)
                    {
                        // Uses the != of DeviceStatus on each pair, so what counts as a matching
                        // device depends on how DeviceStatus defines equality.
                        if (playbackList[i] != myObj.playbackList[i])
                            return false;
                    }
                }
            }

            // Same null, length and pairwise rules as for playbackList, applied to the ringer
            // devices.
            if ((ringerList == null && myObj.ringerList != null) ||
                (ringerList != null && myObj.ringerList == null))
            {
                return false;
            }
            else
            {
                if (ringerList != null && myObj.ringerList != null)
                {
                    if (ringerList.Length != myObj.ringerList.Length)
                        return false;

                    for (int i = 0; i < ringerList.Length; i++)
                    {
                        if (ringerList[i] != myObj.ringerList[i])
                            return false;
                    }
                }
            }

            // Same rules again for the microphone devices; only after all three lists match does
            // Equals return true.
            if ((microphoneList == null && myObj.microphoneList != null) ||
                (microphoneList != null && myObj.microphoneList == null))
            {
                return false;
            }
            else
            {
                if (microphoneList != null && myObj.microphoneList != null)
                {
                    if (microphoneList.Length != myObj.microphoneList.Length)
                        return false;

                    for (int i = 0; i < microphoneList.Length; i++)
                    {
                        if (microphoneList[i] != myObj.microphoneList[i])
                            return false;
                    }
                }
            }

            return true;
        } // Equals()
        #endregion //Override Method

        /// <summary>
        /// Returns the base hash; none of the three arrays contributes to it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Each non-null list becomes a wrapper element named playbackList, ringerList or
        /// microphoneList, holding one device element per entry, with the entry's own fields
        /// written inside it by DeviceStatus.SerializeProperties. A null list writes no wrapper at
        /// all, while an empty array writes an empty wrapper.
        /// </summary>
        public override void SerializeProperties(XmlTextWriter xmlWriter)
        {
            if (playbackList != null)
            {
                xmlWriter.WriteStartElement(null, "playbackList", null);
                foreach (DeviceStatus device in playbackList)
                {
                    // Null entries are skipped. A list of A, null, B therefore writes two device
                    // elements and reads back as an array of length 2, which Equals treats as
                    // different from the original three-entry array.
                    if (device == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "device", null);
                    device.SerializeProperties(xmlWriter);
                    // Closes the device element; every WriteStartElement here is paired with a
                    // WriteEndElement so the device elements nest inside their wrapper.
                    xmlWriter.WriteEndElement();
                }
                // Closes the list wrapper only after all its devices, keeping the three wrappers
                // as siblings rather than nested in each other.
                xmlWriter.WriteEndElement();
                
            }
            if (ringerList != null)
            {
                xmlWriter.WriteStartElement(null, "ringerList", null);
                foreach (DeviceStatus device in ringerList)
                {
                    if (device == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "device", null);
                    device.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
            if (microphoneList != null)
            {
                xmlWriter.WriteStartElement(null, "microphoneList", null);
                foreach (DeviceStatus device in microphoneList)
                {
                    if (device == null)
                        continue;
                    xmlWriter.WriteStartElement(null, "device", null);
                    device.SerializeProperties(xmlWriter);
                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Parses the three lists with one repeated pattern: take the wrapper element's content,
        /// pull successive device elements out of it, and build a DeviceStatus from each. A list
        /// field is assigned only when at least one device was found; otherwise it keeps its
        /// previous value, which is null on a new instance.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            int index = 0;
            string element = "";
            // A single growable buffer is shared by all three lists; its items are cast back to
            // DeviceStatus when copied into the typed array.
            System.Collections.ArrayList deviceCollection = new System.Collections.ArrayList();
            index = 0;
            deviceCollection.Clear();
            string playbackListData = GetElement(sXML, "playbackList");
            // index is passed by reference so each call continues from the position the previous
            // call left in playbackListData. The loop ends when an empty string comes back.
            element = GetElement(playbackListData, "device", ref index);
            while (element != "")
            {
                DeviceStatus playbackDevice = new DeviceStatus();
                // Each device parses its own fields from the text of its device element, so
                // DeviceStatus decides which sub-elements it reads.
                playbackDevice.DeserializeProperties(element);
                deviceCollection.Add(playbackDevice);
                element = GetElement(playbackListData, "device", ref index);
            }
            // Example: two device elements give Count 2 and a new array of length 2 in document
            // order. Zero device elements leave playbackList untouched, so an empty wrapper
            // written for an empty array does not read back as an empty array.
            if (deviceCollection.Count > 0)
            {
                this.playbackList = new DeviceStatus[deviceCollection.Count];
                for (int loop = 0; loop < deviceCollection.Count; loop++)
                {
                    this.playbackList[loop] = (DeviceStatus)deviceCollection[loop];
                }
            }
            // Both the index and the buffer must be reset here. Without clearing, the ringer
            // devices would be appended after the playback ones and all of them copied into
            // ringerList.
            index = 0;
            deviceCollection.Clear();
            string ringerListData = GetElement(sXML, "ringerList");
            element = GetElement(ringerListData, "device", ref index);
            while (element != "")
            {
                DeviceStatus ringDevice = new DeviceStatus();
                ringDevice.DeserializeProperties(element);
                deviceCollection.Add(ringDevice);
                element = GetElement(ringerListData, "device", ref index);
            }
            if (deviceCollection.Count > 0)
            {
                this.ringerList = new DeviceStatus[deviceCollection.Count];
                for (int loop = 0; loop < deviceCollection.Count; loop++) 
                {
                    this.ringerList[loop] = (DeviceStatus)deviceCollection[loop];
                }
            }
            // Same reset before the microphone list, for the same reason.
            index = 0;
            deviceCollection.Clear();
            string microList = GetElement(sXML, "microphoneList");
            element = GetElement(microList, "device", ref index);
            while (element != "")
            {
                DeviceStatus microDevice = new DeviceStatus();
                microDevice.DeserializeProperties(element);
                deviceCollection.Add(microDevice);
                element = GetElement(microList, "device", ref index);
            }
            if (deviceCollection.Count > 0)
            {
                this.microphoneList = new DeviceStatus[deviceCollection.Count];
                for (int loop = 0; loop < deviceCollection.Count; loop++)
                {
                    this.microphoneList[loop] = (DeviceStatus)deviceCollection[loop];
                }
            }
        }
    } // class AudioDeviceStatusEvent

    
    /// <summary>
    /// Event sent by Spark Web UI for CPULimitExceeded notification.
    /// </summary>
    public class CPULimitExceededEvent : BaseMessage
    {
        /// <summary>
        /// Conference or Call.
        /// True if the alert is for a conference or false for a call.
        /// </summary>
        public bool isConference;

        /// <summary>
        /// Current number of participants (ignored in call mode).
        /// </summary>
        public int numOfParticipants;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern as the other messages: reference checks first, then Equals.
        /// </summary>
        public static bool operator ==(CPULimitExceededEvent lhs, CPULimitExceededEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(CPULimitExceededEvent lhs, CPULimitExceededEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Compares the conference flag and the participant count after the type check and
        /// base.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as CPULimitExceededEvent == (CPULimitExceededEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            CPULimitExceededEvent myObj = (CPULimitExceededEvent)obj;

            if (isConference != myObj.isConference)
                return false;

            // The count is compared even when isConference is false, so two call alerts with
            // different leftover counts are unequal.
            if (numOfParticipants != myObj.numOfParticipants)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        
        /// <summary>
        /// isConference goes through WriteBoolElement, and numOfParticipants is written as decimal
        /// text by Convert.ToString and read back by GetElementAsInt. The count is written for
        /// calls as well, holding whatever value the field has.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            WriteBoolElement(xmlWriter, "isConference", isConference);
            xmlWriter.WriteElementString("numOfParticipants", Convert.ToString(numOfParticipants));
        }

        /// <summary>
        /// Reads both fields by element name; the numeric text is turned back into an int by
        /// GetElementAsInt.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            this.isConference = GetElementAsBool(sXML,"isConference");
            this.numOfParticipants = GetElementAsInt(sXML,"numOfParticipants");
        }
    } // class CPULimitExceededEvent

    /// <summary>
    /// Event sent by Spark Web UI for DigitPressed notification.
    /// </summary>
    public class DigitPressedEvent : BaseMessage
    {
        /// <summary>
        /// Digit pressed by the user.
        /// </summary>
        public int digit;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(DigitPressedEvent lhs, DigitPressedEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(DigitPressedEvent lhs, DigitPressedEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Equality needs the same type, equal base fields and the same digit value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as DigitPressedEvent == (DigitPressedEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            DigitPressedEvent myObj = (DigitPressedEvent)obj;

            if (digit != myObj.digit)
                return false;
            
            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Writes the digit as decimal text, so 7 becomes a digit element containing 7. Because the
        /// field is an int, only numeric values can travel in this element.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("digit", Convert.ToString(digit));
        }

        /// <summary>
        /// Reads the digit element back as an int with GetElementAsInt.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            this.digit = GetElementAsInt(sXML,"digit");
        }
    } // class DigitPressedEvent
    
    /// <summary>
    /// Event sent by Spark Web UI for DigitReleased notification.
    /// </summary>
    public class DigitReleasedEvent : BaseMessage
    {
        /// <summary>
        /// Digit released by the user.
        /// </summary>
        public int digit;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(DigitReleasedEvent lhs, DigitReleasedEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(DigitReleasedEvent lhs, DigitReleasedEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// The type check keeps a DigitReleasedEvent from ever equalling a DigitPressedEvent with
        /// the same digit.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as DigitReleasedEvent == (DigitReleasedEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            DigitReleasedEvent myObj = (DigitReleasedEvent)obj;

            if (digit != myObj.digit)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Uses the same element name, digit, as DigitPressedEvent, so the bodies alone do not tell
        /// a press from a release.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("digit", Convert.ToString(digit));
        }

        public override void DeserializeProperties(String sXML)
        {
            this.digit = GetElementAsInt(sXML, "digit");
        }
    } // class DigitReleasedEvent

    /// <summary>
    /// Event sent by Spark Web UI for VolumeUpdated notification.
    /// </summary>
    public class VolumeUpdatedEvent : BaseMessage
    {
        /// <summary>
        /// Device type.
        /// </summary>
        public string deviceType;

        /// <summary>
        /// Device name.
        /// </summary>
        public string deviceName;

        /// <summary>
        /// Device GUID.
        /// </summary>
        public string deviceGUID;

        /// <summary>
        /// Volume value.
        /// </summary>
        public int volume;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(VolumeUpdatedEvent lhs, VolumeUpdatedEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(VolumeUpdatedEvent lhs, VolumeUpdatedEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// All four fields are compared, so two updates for the same device that differ only in
        /// volume are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as VolumeUpdatedEvent == (VolumeUpdatedEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            VolumeUpdatedEvent myObj = (VolumeUpdatedEvent)obj;

            if (deviceType != myObj.deviceType)
                return false;

            if (deviceName != myObj.deviceName)
                return false;

            if (deviceGUID != myObj.deviceGUID)
                return false;

            if (volume != myObj.volume)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The three strings are written as given and the volume as decimal text.
        /// DeserializeProperties reads them back by the same four names.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("deviceType", deviceType);
            xmlWriter.WriteElementString("deviceName", deviceName);
            xmlWriter.WriteElementString("deviceGUID", deviceGUID);
            xmlWriter.WriteElementString("volume", Convert.ToString(volume));
        }

        public override void DeserializeProperties(String sXML)
        {
            this.deviceType = GetElement(sXML, "deviceType");
            this.deviceName = GetElement(sXML, "deviceName");
            this.deviceGUID = GetElement(sXML, "deviceGUID");
            this.volume = GetElementAsInt(sXML, "volume");
        }
    } // class VolumeUpdatedEvent

    /// <summary>
    /// Event sent by Spark Web UI when learn volume button is pressed
    /// </summary>
    public class PPMVolumeUpdateEvent : BaseMessage
    {
        #region Operator ==
        /// <summary>
        /// Same null-aware pattern as the other messages: reference checks first, then Equals.
        /// </summary>
        public static bool operator ==(PPMVolumeUpdateEvent lhs, PPMVolumeUpdateEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(PPMVolumeUpdateEvent lhs, PPMVolumeUpdateEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// Adds no fields, so equality reduces to the type check and base.Equals. It overrides
        /// neither serialization method and inherits both unchanged.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as PPMVolumeUpdateEvent == (PPMVolumeUpdateEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            PPMVolumeUpdateEvent myObj = (PPMVolumeUpdateEvent)obj;

            return true;
        } // Equals()
        #endregion //Override Method

        /// <summary>
        /// The base hash is the natural choice here, since no state is added beyond the base
        /// message.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    } // class PPMVolumeUpdateEvent

    /// <summary>
    /// Event sent by Agent Desktop Application for CallInformationEvent Event Notification. 
    /// </summary>
    public class CallInformationEvent : BaseMessage
    {
        /// <summary>
        /// Call connection Identifier.
        /// </summary>
        public int connectionId;

        /// <summary>
        /// Server Ip address associated with the call.
        /// </summary>
        public string destinationIPAddress;

        /// <summary>
        /// Server Destination Port.
        /// </summary>
        public int destinationPort;

        /// <summary>
        /// Codec type used for the call.
        /// </summary>
        public string codec;

        /// <summary>
        /// Packet Size.
        /// </summary>
        public int packetSize;

        /// <summary>
        /// Idle time out associated on the Receive channel
        /// </summary>
        public bool isRxIdleTimeout;

        /// <summary>
        /// Idle time out associated on the Transmit channel
        /// </summary>
        public bool isTxIdleTimeout;

        #region Operator ==
        /// <summary>
        /// Same null-aware pattern: reference checks through System.Object, then Equals.
        /// </summary>
        public static bool operator ==(CallInformationEvent lhs, CallInformationEvent rhs)
        {
            if ((System.Object)lhs == null && (System.Object)rhs == null)
            { return true; }
            else if ((System.Object)lhs == null || (System.Object)rhs == null)
            { return false; }

            return lhs.Equals(rhs);
        }
        #endregion //Operator ==
        #region Operator !=
        public static bool operator !=(CallInformationEvent lhs, CallInformationEvent rhs)
        {
            return !(lhs == rhs);
        }
        #endregion //Operator !=

        #region Equals Method
        /// <summary>
        /// All seven call fields are compared after the type check and base.Equals; the first
        /// mismatch returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj as CallInformationEvent == (CallInformationEvent)null)
                return false;

            if (!base.Equals(obj))
                return false;

            CallInformationEvent myObj = (CallInformationEvent)obj;

            if (connectionId != myObj.connectionId)
                return false;

            // Address and codec strings are compared ordinally and case-sensitively, so differing
            // letter case makes events unequal.
            if (destinationIPAddress != myObj.destinationIPAddress)
                return false;

            if (destinationPort != myObj.destinationPort)
                return false;

            if (codec != myObj.codec)
                return false;

            if (packetSize != myObj.packetSize)
                return false;

            if (isRxIdleTimeout != myObj.isRxIdleTimeout)
                return false;

            if (isTxIdleTimeout != myObj.isTxIdleTimeout)
                return false;

            return true;
        } // Equals()
        #endregion //Override Method

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The integers connectionId, destinationPort and packetSize are written as decimal text by
        /// Convert.ToString, the address and codec as plain strings, and the two idle-timeout flags
        /// through WriteBoolElement.
        /// </summary>
        public override void SerializeProperties(System.Xml.XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteElementString("connectionId", Convert.ToString(connectionId));
            xmlWriter.WriteElementString("destinationIPAddress", destinationIPAddress);
            xmlWriter.WriteElementString("destinationPort", Convert.ToString(destinationPort));
            xmlWriter.WriteElementString("codec", codec);
            xmlWriter.WriteElementString("packetSize", Convert.ToString(packetSize));
            WriteBoolElement(xmlWriter, "isRxIdleTimeout", isRxIdleTimeout);
            WriteBoolElement(xmlWriter, "isTxIdleTimeout", isTxIdleTimeout);
        }
        
        /// <summary>
        /// Reads each field by the same element name it was written under; the integers go back
        /// through GetElementAsInt and the flags through GetElementAsBool.
        /// </summary>
        public override void DeserializeProperties(String sXML)
        {
            this.connectionId = GetElementAsInt(sXML, "connectionId");
            this.destinationIPAddress = GetElement(sXML, "destinationIPAddress");
            this.destinationPort = GetElementAsInt(sXML, "destinationPort");
            this.codec = GetElement(sXML, "codec");
            this.packetSize = GetElementAsInt(sXML, "packetSize");
            this.isRxIdleTimeout = GetElementAsBool(sXML, "isRxIdleTimeout");
            this.isTxIdleTimeout = GetElementAsBool(sXML, "isTxIdleTimeout");
        }
    } // class CallInformationEvent
}
