/*
 * Camera list, preferred camera, and a settable count of remote video windows.
 */
namespace Flare.ConfigurationService.Interfaces
{
    public interface IVideoSettingsData
    {
        string PreferredCamera { get; }

        string[] Cameras { get; }

        int RemoteVideoWindows { get; set; }
    }
} 
