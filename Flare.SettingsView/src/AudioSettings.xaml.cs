/*
 * Keeps two copies of the audio settings: audioParams holds the live edits from the combo boxes
 * and checkboxes, and previousAudioParams holds the last accepted state. UpdateSettings fills the
 * three device combo boxes and stores each device marked active into both copies. After that, the
 * selection and checkbox handlers change only audioParams and raise ParamsChanged when a value
 * actually differs. ValidateEntries copies the control state into previousAudioParams, and
 * RestorePreviousEntries pushes that state back into the controls. Each device kind holds a single
 * DeviceStatus at index 0.
 */
namespace Flare.SettingsView
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Flare.ConfigurationService.Interfaces;
    using SparkManager;
    using SettingsService = Flare.ConfigurationService.Service;

    /// <summary>
    /// Interaction logic for AudioSettings.xaml
    /// </summary>
    public partial class AudioSettings
    {
        /// <summary>
        /// There is one lock per shared field; StoreNewValue sets ParamsChanged while holding
        /// lock_audioParams, so those two locks are taken in that order.
        /// </summary>
        private readonly object lock_paramsChanged = new object();
        private readonly object lock_audioParams = new object();
        private readonly object lock_previousParams = new object();

        private IAudioSettings audioParams;
        private IAudioSettings previousAudioParams;

        /// <summary>
        /// These are the arrays from the last fill. The combo boxes hold only device names, so the
        /// handlers look up the DeviceStatus here by name.
        /// </summary>
        private DeviceStatus[] speakers;
        private DeviceStatus[] microphones;
        private DeviceStatus[] ringers;

        private bool paramsChanged;

        public AudioSettings()
        {
            this.InitializeComponent();

            this.audioParams = new SettingsService.AudioSettings();
            this.previousAudioParams = new SettingsService.AudioSettings();

            // These are one-element arrays because only index 0 is read or written; they must
            // exist before any fill or handler stores into them.
            this.audioParams.MicrophoneDevices = new DeviceStatus[1];
            this.audioParams.SpeakerDevices = new DeviceStatus[1];
            this.audioParams.RingerDevices = new DeviceStatus[1];

            this.previousAudioParams.MicrophoneDevices = new DeviceStatus[1];
            this.previousAudioParams.SpeakerDevices = new DeviceStatus[1];
            this.previousAudioParams.RingerDevices = new DeviceStatus[1];

            // They start empty so that a selection lookup before UpdateSettings yields null
            // instead of throwing.
            this.microphones = new DeviceStatus[0];
            this.speakers = new DeviceStatus[0];
            this.ringers = new DeviceStatus[0];
        }

        /// <summary>
        /// Set to true whenever audioParams is altered, and cleared by ValidateEntries and
        /// RestorePreviousEntries.
        /// </summary>
        public bool ParamsChanged
        {
            get
            {
                lock (this.lock_paramsChanged)
                {
                    return this.paramsChanged;
                }
            }

            set
            {
                lock (this.lock_paramsChanged)
                {
                    this.paramsChanged = value;
                }
            }
        }

        /// <summary>
        /// Returns the live field reference, so the caller also sees edits made after this call.
        /// </summary>
        public IAudioSettings AudioParams
        {
            get
            {
                lock (this.lock_audioParams)
                {
                    return this.audioParams;
                }
            }
        }

        public void UpdateSettings(IAudioSettings audioSettings)
        {
            this.audioParams.EnableRingerDevices = audioSettings.EnableRingerDevices;
            this.previousAudioParams.EnableRingerDevices = audioSettings.EnableRingerDevices;
            this.checkboxRingOnIncomingCalls.IsChecked = audioSettings.EnableRingerDevices;

            // A null array leaves that combo box and its lookup array unchanged. Otherwise, every
            // device whose state is true is stored as the current choice in both copies.
            this.FillMicDevices(audioSettings.MicrophoneDevices);
            this.FillSpeakerDevices(audioSettings.SpeakerDevices);
            this.FillRingerDevices(audioSettings.RingerDevices);

            this.audioParams.EnableSecondaryRingerDevice = audioSettings.EnableSecondaryRingerDevice;
            this.previousAudioParams.EnableSecondaryRingerDevice = audioSettings.EnableSecondaryRingerDevice;
            // The secondary ringer checkbox is usable only while ringing is on, and the ringing
            // device combo box follows that checkbox's checked state.
            this.checkboxRingAdditionalDeviceOnIncomingCalls.IsEnabled = audioSettings.EnableRingerDevices;
            this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked = audioSettings.EnableSecondaryRingerDevice;
            this.SetComboBoxRingingDeviceEnabledProperty(this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked);
        }

        public bool ValidateEntries()
        {
            // Always returns true; it accepts the current entries as the new restore point.
            this.ParamsChanged = false;

            lock (this.lock_audioParams)
            {
                // IsChecked.Value requires each checkbox to be true or false; a null state would
                // throw here.
                this.previousAudioParams.EnableSecondaryRingerDevice = this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked.Value;
                this.previousAudioParams.EnableRingerDevices = this.checkboxRingOnIncomingCalls.IsChecked.Value;

                // Picks the first device whose name equals the selected item. If nothing is
                // selected or no name matches, null is stored, which RestorePreviousEntries turns
                // into SelectedIndex -1.
                this.previousAudioParams.MicrophoneDevices[0] = this.microphones.FirstOrDefault(mic => mic.name.Equals(this.ComboBoxMicrophone.SelectedItem));
                this.previousAudioParams.SpeakerDevices[0] = this.speakers.FirstOrDefault(sp => sp.name.Equals(this.ComboBoxSpeaker.SelectedItem));
                this.previousAudioParams.RingerDevices[0] = this.ringers.FirstOrDefault(rg => rg.name.Equals(this.ComboBoxRingingDevice.SelectedItem));
            }

            return true;
        }

        public void RestorePreviousEntries()
        {
            this.ParamsChanged = false;

            lock (this.lock_previousParams)
            {
                this.checkboxRingOnIncomingCalls.IsChecked = this.previousAudioParams.EnableRingerDevices;
                this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked = this.previousAudioParams.EnableSecondaryRingerDevice;
                this.checkboxRingAdditionalDeviceOnIncomingCalls.IsEnabled = this.previousAudioParams.EnableRingerDevices;
                // The ringing device combo box is enabled by the secondary ringer flag alone.
                this.ComboBoxRingingDevice.IsEnabled = this.previousAudioParams.EnableSecondaryRingerDevice;

                // A null slot clears the selection. Otherwise the stored name is searched for
                // among the current items, and a name that is no longer listed also gives -1 from
                // IndexOf.
                if(this.previousAudioParams.MicrophoneDevices[0] == null)
                {
                    this.ComboBoxMicrophone.SelectedIndex = -1;
                }
                else
                {
                    this.ComboBoxMicrophone.SelectedIndex = this.ComboBoxMicrophone.Items.IndexOf(this.previousAudioParams.MicrophoneDevices[0].name);
                }

                if(this.previousAudioParams.SpeakerDevices[0] == null)
                {
                    this.ComboBoxSpeaker.SelectedIndex = -1;
                }
                else
                {
                    this.ComboBoxSpeaker.SelectedIndex = this.ComboBoxSpeaker.Items.IndexOf(this.previousAudioParams.SpeakerDevices[0].name);
                }

                if (this.previousAudioParams.RingerDevices[0] == null)
                {
                    this.ComboBoxRingingDevice.SelectedIndex = -1;
                }
                else
                {
                    this.ComboBoxRingingDevice.SelectedIndex = this.ComboBoxRingingDevice.Items.IndexOf(this.previousAudioParams.RingerDevices[0].name);
                }
            }
        }

        /// <summary>
        /// Replaces the items and the lookup array. If several devices have state true, the last
        /// one ends up selected and stored; for example, [A false, B true, C true] leaves C.
        /// </summary>
        private void FillMicDevices(DeviceStatus[] micDevices)
        {
            if(micDevices != null)
            {
                this.ComboBoxMicrophone.Items.Clear();
                this.microphones = micDevices;

                foreach(DeviceStatus device in micDevices)
                {
                    this.ComboBoxMicrophone.Items.Add(device.name);

                    if(device.state)
                    {
                        this.ComboBoxMicrophone.SelectedIndex = this.ComboBoxMicrophone.Items.IndexOf(device.name);
                        // A first load into an empty slot counts as a change here, so
                        // ParamsChanged can be true straight after UpdateSettings.
                        this.StoreNewValue(device, AudioDeviceType.TYPE.RECORD);
                        this.StoreValueInPreviousEntries(device, AudioDeviceType.TYPE.RECORD);
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as FillMicDevices, for speakers.
        /// </summary>
        private void FillSpeakerDevices(DeviceStatus[] speakerDevices)
        {
            if (speakerDevices != null)
            {
                this.ComboBoxSpeaker.Items.Clear();
                this.speakers = speakerDevices;

                foreach (DeviceStatus device in speakerDevices)
                {
                    this.ComboBoxSpeaker.Items.Add(device.name);

                    if(device.state)
                    {
                        this.ComboBoxSpeaker.SelectedIndex = this.ComboBoxSpeaker.Items.IndexOf(device.name);
                        this.StoreNewValue(device, AudioDeviceType.TYPE.REPRODUCTION);
                        this.StoreValueInPreviousEntries(device, AudioDeviceType.TYPE.REPRODUCTION);
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as FillMicDevices, for ringers.
        /// </summary>
        private void FillRingerDevices(DeviceStatus[] ringerDevices)
        {
            if (ringerDevices != null)
            {
                this.ComboBoxRingingDevice.Items.Clear();
                this.ringers = ringerDevices;

                foreach (DeviceStatus device in ringerDevices)
                {
                    this.ComboBoxRingingDevice.Items.Add(device.name);

                    if(device.state)
                    {
                        this.ComboBoxRingingDevice.SelectedIndex = this.ComboBoxRingingDevice.Items.IndexOf(device.name);
                        this.StoreNewValue(device, AudioDeviceType.TYPE.RINGER);
                        this.StoreValueInPreviousEntries(device, AudioDeviceType.TYPE.RINGER);
                    }
                }
            }
        }

        /// <summary>
        /// Writes slot 0 of the array that matches the type, with no change tracking; any other
        /// type value does nothing.
        /// </summary>
        private void StoreValueInPreviousEntries(DeviceStatus d, AudioDeviceType.TYPE type)
        {
            lock (this.lock_previousParams)
            {
                switch (type)
                {
                    case AudioDeviceType.TYPE.RECORD:
                        this.previousAudioParams.MicrophoneDevices[0] = d;
                        break;

                    case AudioDeviceType.TYPE.REPRODUCTION:
                        this.previousAudioParams.SpeakerDevices[0] = d;
                        break;

                    case AudioDeviceType.TYPE.RINGER:
                        this.previousAudioParams.RingerDevices[0] = d;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes slot 0 and raises ParamsChanged only when the slot is empty or does not Equal d.
        /// A null d therefore always counts as a change, even into a slot that is already empty.
        /// </summary>
        private void StoreNewValue(DeviceStatus d, AudioDeviceType.TYPE type)
        {
            lock (this.lock_audioParams)
            {
                switch (type)
                {
                    case AudioDeviceType.TYPE.RECORD:
                        if (this.audioParams.MicrophoneDevices[0] == null || !this.audioParams.MicrophoneDevices[0].Equals(d))
                        {
                            this.audioParams.MicrophoneDevices[0] = d;
                            this.ParamsChanged = true;
                        }

                        break;

                    case AudioDeviceType.TYPE.REPRODUCTION:
                        if (this.audioParams.SpeakerDevices[0] == null || !this.audioParams.SpeakerDevices[0].Equals(d))
                        {
                            this.audioParams.SpeakerDevices[0] = d;
                            this.ParamsChanged = true;
                        }

                        break;

                    case AudioDeviceType.TYPE.RINGER:
                        if (this.audioParams.RingerDevices[0] == null || !this.audioParams.RingerDevices[0].Equals(d))
                        {
                            this.audioParams.RingerDevices[0] = d;
                            this.ParamsChanged = true;
                        }

                        break;
                }
            }
        }

        private void SetComboBoxRingingDeviceEnabledProperty(bool? isEnabled)
        {
            // A null (indeterminate) checkbox state disables the combo box.
            this.ComboBoxRingingDevice.IsEnabled = isEnabled.HasValue && isEnabled.Value;
        }

        private void ComboBoxMicrophone_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // d is null when nothing is selected or the list is empty, and the null is stored as
            // it is.
            DeviceStatus d = this.microphones.FirstOrDefault(microphone => microphone.name.Equals(this.ComboBoxMicrophone.SelectedItem));
            this.StoreNewValue(d, AudioDeviceType.TYPE.RECORD);
        }

        private void ComboBoxSpeaker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DeviceStatus d = this.speakers.FirstOrDefault(speaker => speaker.name.Equals(this.ComboBoxSpeaker.SelectedItem));
            this.StoreNewValue(d, AudioDeviceType.TYPE.REPRODUCTION);
        }

        private void ComboBoxRingingDevice_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DeviceStatus d = this.ringers.FirstOrDefault(ringer => ringer.name.Equals(this.ComboBoxRingingDevice.SelectedItem));
            this.StoreNewValue(d, AudioDeviceType.TYPE.RINGER);
        }

        private void CheckboxRingOnIncomingCalls_Checked(object sender, RoutedEventArgs e)
        {
            // Despite its name, this holds the checkbox's state after the change, not before it.
            bool oldValue = this.checkboxRingOnIncomingCalls.IsChecked.Value;
            this.checkboxRingAdditionalDeviceOnIncomingCalls.IsEnabled = this.checkboxRingOnIncomingCalls.IsChecked.Value;

            // Turning ringing off also unchecks and disables the secondary ringer options.
            if(!oldValue)
            {
                this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked = false;
                this.ComboBoxRingingDevice.IsEnabled = false;
            }

            // A change is recorded only when the ringing flag really differs. The secondary flag
            // is copied alongside it so that it reflects the unchecking done above.
            if (this.audioParams.EnableRingerDevices != oldValue)
            {
                this.audioParams.EnableSecondaryRingerDevice = this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked.Value;
                this.audioParams.EnableRingerDevices = oldValue;
                this.ParamsChanged = true;
            }
        }

        private void CheckboxRingAdditionalDeviceOnIncomingCalls_Click(object sender, RoutedEventArgs e)
        {
            // The flag is changed only on a real difference, but the combo box state is refreshed
            // on every click.
            if (this.audioParams.EnableSecondaryRingerDevice != this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked.Value)
            {
                this.audioParams.EnableSecondaryRingerDevice = this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked.Value;
                this.ParamsChanged = true;
            }

            this.SetComboBoxRingingDeviceEnabledProperty(this.checkboxRingAdditionalDeviceOnIncomingCalls.IsChecked);
        }
    }
}
