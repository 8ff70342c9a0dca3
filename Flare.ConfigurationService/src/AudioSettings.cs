/*
 * Holds the current audio setup: two ringer flags and three arrays of device status entries, one
 * each for microphones, speakers and ringers. Each property reads or replaces its backing field
 * inside a lock. Both flags share one lock, and each device array has its own lock, so replacing
 * one array never waits on another. The arrays start empty, so a getter returns a zero-length
 * array rather than null until a setter stores something else.
 */
using System;
using Flare.ConfigurationService.Interfaces;
using SparkManager;

namespace Flare.ConfigurationService.Service
{
    public class AudioSettings : IAudioSettings
    {
        #region Fields

        /// <summary>
        /// Both flags start false, so ringer use stays off until a caller sets them.
        /// </summary>
        private bool enableRingerDevices = false;
        private bool enableSecondaryRingerDevice = false;

        private DeviceStatus[] micDevices = new DeviceStatus[] { };
        private DeviceStatus[] speakerDevices = new DeviceStatus[] { };
        private DeviceStatus[] ringerDevices = new DeviceStatus[] { };

        /// <summary>
        /// Shared by both ringer flags, but each access takes it separately, so reading
        /// EnableRingerDevices and then EnableSecondaryRingerDevice can see a change made between
        /// the two calls.
        /// </summary>
        private readonly Object lock_bool = new Object();
        private readonly Object lock_mics = new Object();
        private readonly Object lock_speakers = new Object();
        private readonly Object lock_ringers = new Object();

        #endregion

        #region Properties

        public bool EnableSecondaryRingerDevice
        {
            get
            {
                lock (lock_bool)
                {
                    return enableSecondaryRingerDevice;
                }
            }
            set
            {
                lock (lock_bool)
                {
                    enableSecondaryRingerDevice = value;
                }
            }
        }

        public bool EnableRingerDevices
        {
            get {
                lock (lock_bool)
                {
                    return enableRingerDevices;
                }
            }
            set {
                lock (lock_bool)
                {
                    enableRingerDevices = value;
                }
            }
        }

        public DeviceStatus[] MicrophoneDevices
        {
            get {

                lock (lock_mics)
                {
                    // The caller gets the stored array itself, not a copy, so the lock covers
                    // swapping the reference but not later reads or writes of its elements.
                    return micDevices;
                }
            }
            set {

                lock (lock_mics)
                {
                    // No null check, so assigning null makes the getter return null afterwards.
                    micDevices = value;
                }
            }
        }

        public DeviceStatus[] SpeakerDevices
        {
            get
            {

                lock (lock_speakers)
                {
                    return speakerDevices;
                }
            }
            set
            {

                lock (lock_speakers)
                {
                    speakerDevices = value;
                }
            }
        }

        public DeviceStatus[] RingerDevices
        {
            get
            {

                lock (lock_ringers)
                {
                    return ringerDevices;
                }
            }
            set
            {

                lock (lock_ringers)
                {
                    ringerDevices = value;
                }
            }
        }

        #endregion
    }
}
