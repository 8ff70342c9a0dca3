/*
 * Carries the data for one authentication exchange: a conference id, a meeting id, the parameters,
 * a continuation that takes a string and an error handler that takes an integer, all plain
 * settable properties with no checks.
 */
using System;

namespace SpotlightView.WebCollab.Authentication
{
    /// <summary>
    /// Represents the views authentication state to the WCS.
    /// </summary>
    internal class AuthenticationState
    {
        public Int32 ConferenceId
        {
            get;
            set;
        }

        public String MeetingId
        {
            get;
            set;
        }

        public Action<String> Continuation
        {
            get;
            set;
        }

        public Action<Int32> ErrorHandler
        {
            get;
            set;
        }

        public AuthenticationParameters Parameters
        {
            get;
            set;
        }
    }
}
