/*
 * Holds video settings: preferred camera name, available camera names and remote video window
 * count. Both camera values share one lock and can be set only inside this assembly; the window
 * count is unlocked and publicly settable.
 */
using Flare.ConfigurationService.Interfaces;

namespace Flare.ConfigurationService.Service
{
    public class VideoSettingsData : IVideoSettingsData
    {
        private readonly object cameraLock = new object();
        private string preferredCamera = "";
        private string[] cameras = new string[0];
        private int remoteVideoWindows = 1;

        public string PreferredCamera
        {
            get { lock (cameraLock) { return preferredCamera; } }
            internal set { lock (cameraLock) { preferredCamera = value; } }
        }

        public string[] Cameras
        {
            // Returns the stored array itself, not a copy, so the lock covers only swapping the
            // reference.
            get { lock (cameraLock) { return cameras; } }
            internal set { lock (cameraLock) { cameras = value; } }
        }

        public int RemoteVideoWindows
        {
            get { return remoteVideoWindows; }
            set { remoteVideoWindows = value; }
        }
    }
}
