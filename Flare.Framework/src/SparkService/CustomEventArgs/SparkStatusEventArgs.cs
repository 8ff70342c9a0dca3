using System;
using Flare.SparkService.Enums;

namespace Flare.SparkService.CustomEventArgs
{
    /// <summary>
    /// Carries a change of the engine's state with the error that caused it, if any.
    /// </summary>
    public class SparkStatusEventArgs : EventArgs
    {
        public SparkStatusEventArgs(SparkState currentState, SparkState previousState, SparkServiceError error)
        {
            this.PreviousState = previousState;
            this.CurrentState = currentState;
            this.Error = error;
        }

        public SparkState PreviousState { get; private set; }

        public SparkState CurrentState { get; private set; }

        public SparkServiceError Error { get; private set; }
    }
}
