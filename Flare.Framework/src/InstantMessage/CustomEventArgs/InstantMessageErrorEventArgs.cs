using System;
using Flare.InstantMessage.Enums;

namespace Flare.InstantMessage.CustomEventArgs
{
    /// <summary>
    /// Carries an instant message error and the data the engine gave with it.
    /// </summary>
    public class InstantMessageErrorEventArgs : EventArgs
    {
        public InstantMessageErrorEventArgs(InstantMessageErrors error, object errorData)
        {
            this.Error = error;
            this.ErrorData = errorData;
        }

        public InstantMessageErrors Error { get; private set; }

        public object ErrorData { get; private set; }
    }
}
