/*
 * Event data naming a camera and the CameraError that occurred. Both values are set once in the
 * constructor, since the setters are private, and no null check is made on the name.
 */
using System;
using Flare.VideoService.Interfaces;

namespace Flare.Framework.CustomEventArgs
{
    public class CameraAcquisitionErrorArgs : EventArgs
    {
        private string _cameraName;
        private CameraError _err;

        public string CameraName
        {
            get { return this._cameraName; }
            private set { this._cameraName = value; }
        }

        public CameraError ErrorType
        {
            get { return this._err; }
            private set { this._err = value; }
        }

        public CameraAcquisitionErrorArgs(string cameraName, CameraError err)
        {
            this.CameraName = cameraName;
            this.ErrorType = err;
        }
    }
}
