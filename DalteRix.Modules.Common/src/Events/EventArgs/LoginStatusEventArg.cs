using Flare.LoginService.Enums;
using SparkManager;

namespace DalteRix.Modules.Common.Events.EventArgs
{
    /// <summary>
    /// Payload of LoginStatusEvent: the old and new login state and the error of the change.
    /// </summary>
    public class LoginStatusEventArg : System.EventArgs
    {
        public LoginStatusEventArg(LoginState previousState, LoginState newState, LoginError uiErrorCode, ReturnCode detailedErrorCode)
        {
            PreviousState = previousState;
            NewState = newState;
            UIErrorCode = uiErrorCode;
            DetailedErrorCode = detailedErrorCode;
        }

        public LoginState PreviousState { get; private set; }

        public LoginState NewState { get; private set; }

        public LoginError UIErrorCode { get; private set; }

        public ReturnCode DetailedErrorCode { get; private set; }
    }
}
