using System;
using Flare.LoginService.Enums;
using Flare.LoginService.CustomEventArgs;

namespace Flare.LoginService.Interfaces
{
    /// <summary>
    /// Starts and ends login, reporting progress through LoginStatusChanged.
    /// </summary>
    public interface ILoginService
    {
        event EventHandler<LoginStatusEventArgs> LoginStatusChanged;
        event EventHandler RegistrationStateChanged;
        /// <summary>
        /// Raised when the engine reports that the user's contact is registered more than once.
        /// </summary>
        event EventHandler MultipleContactsRegistered;
        LoginState CurrentState { get; }
        bool IsLoggedIn { get; }
        void StartLogin(string username, string password);
        /// <summary>
        /// forced asks to proceed even if a session already exists.
        /// </summary>
        void StartLogin(string username, string password, bool forced);
        void StartLogout();
        void StartLogout(bool forced);
        /// <summary>
        /// Flags that a logout is still needed.
        /// </summary>
        bool RequireLogout { get; set; }
    }
}
