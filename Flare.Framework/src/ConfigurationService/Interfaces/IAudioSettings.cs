/*
 * Audio device settings: two ringer switches and read-write DeviceStatus arrays for microphones,
 * speakers and ringers.
 */
using SparkManager;
using Flare.ConfigurationService.Constants;

namespace Flare.ConfigurationService.Interfaces
{
    public interface IAudioSettings
    {
        bool EnableRingerDevices { get; set; }
        
        bool EnableSecondaryRingerDevice { get; set; }
        
        DeviceStatus[] MicrophoneDevices { get; set; }
        
        DeviceStatus[] SpeakerDevices { get; set; }
        
        DeviceStatus[] RingerDevices { get; set; }
        
    }
}
