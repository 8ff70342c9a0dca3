/*
 * Handles camera acquisition errors, given the source and CameraAcquisitionErrorArgs.
 */
using Flare.Framework.CustomEventArgs;

namespace Flare.Framework.Interfaces
{
    public interface IVideoErrorHandler
    {
        void HandleCameraAcquisitionError(object source, CameraAcquisitionErrorArgs errorArgs);
    }
}
