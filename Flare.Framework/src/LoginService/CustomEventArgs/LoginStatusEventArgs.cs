using System;
using Flare.LoginService.Enums;
using SparkManager;

namespace Flare.LoginService.CustomEventArgs
{
    /// <summary>
    /// Carries a login state change with its error and the engine's return code.
    /// </summary>
    public class LoginStatusEventArgs : EventArgs
    {
        public LoginStatusEventArgs(LoginState currentState, LoginState previousState, LoginError error, ReturnCode detailedError)
        {
            this.CurrentState = currentState;
            this.PreviousState = previousState;
            this.Error = error;
            this.DetailedError = detailedError;
        }

        public LoginState CurrentState { get; private set; }

        public LoginState PreviousState { get; private set; }

        public LoginError Error { get; private set; }

        public ReturnCode DetailedError { get; private set; }

        /// <summary>
        /// Any error other than SparkSuccess counts as an error.
        /// </summary>
        public bool HasError
        {
            get { return this.Error != LoginError.SparkSuccess; }
        }
    }
}
