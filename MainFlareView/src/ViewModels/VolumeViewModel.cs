using System;
using System.ComponentModel;
using System.Linq;
using Flare.ConfigurationService.Interfaces;
using Microsoft.Practices.ServiceLocation;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// Model of the volume control: the volume of the active speaker and ringer devices, set
    /// through the configuration service the container holds.
    /// </summary>
    public class VolumeViewModel : INotifyPropertyChanged
    {
        public const double MaximumVolume = 100;
        public const double VolumeStep = 10;

        private double volume;
        private bool isVolumeSet;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Volume
        {
            get { return volume; }
            set
            {
                if (volume != value)
                {
                    volume = value;
                    isVolumeSet = true;
                    ServiceLocator.Current.GetInstance<IConfigurationService>().SetVolumeForActiveAudioDevices(value);
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Volume"));
                    }
                }
            }
        }

        /// <summary>
        /// Moves the volume one step up (1) or down (-1): from the volume set here, or the first
        /// time from the active speaker's volume (the engine reports a change only later).
        /// </summary>
        public void StepVolume(int direction)
        {
            double current = volume;
            if (!isVolumeSet)
            {
                IAudioSettings audioSettings = ServiceLocator.Current.GetInstance<IConfigurationService>().AudioSettings;
                var speaker = audioSettings.SpeakerDevices == null ? null : audioSettings.SpeakerDevices.FirstOrDefault(device => device.state);
                current = speaker == null ? volume : speaker.volume;
            }
            Volume = Math.Max(0, Math.Min(MaximumVolume, current + direction * VolumeStep));
        }
    }
}
