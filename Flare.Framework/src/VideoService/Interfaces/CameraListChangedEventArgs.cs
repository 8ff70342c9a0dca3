/*
 * An empty event argument type: raising it signals a change, and it carries no data.
 */
using System;

namespace Flare.VideoService.Interfaces
{
    public class CameraListChangedEventArgs : EventArgs
    {
        public CameraListChangedEventArgs()
        {

        }
    }
}
