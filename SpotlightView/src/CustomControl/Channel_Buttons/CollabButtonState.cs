/*
 * Enumerates eleven collaboration button states, ranging from error and unsupported cases to
 * ready-to-open. Each member carries a LocalizedValue attribute, and its Key names the
 * localization entry for that state.
 */
using CommonViews.Localization;

namespace SpotlightView.CustomControl.Channel_Buttons
{
    public enum CollabButtonState
    {
        /// <summary>
        /// UnknownOrError is the first member, so it is also the default value of an uninitialized
        /// CollabButtonState.
        /// </summary>
        [LocalizedValue(Key = "CollabButton_UnknownOrError")]
        UnknownOrError,

        [LocalizedValue(Key = "CollabButton_GloballyNotSupported")]
        GloballyNotSupported,

        [LocalizedValue(Key = "CollabButton_ClientNotSupported")]
        ClientNotSupported,

        [LocalizedValue(Key = "CollabButton_AlreadyOpenThisSpotlight")]
        AlreadyOpenThisSpotlight,

        [LocalizedValue(Key = "CollabButton_AlreadyOpenAnotherSpotlight")]
        AlreadyOpenAnotherSpotlight,

        /// <summary>
        /// Keys don't always match member names: here ReadyToOpenCollaboration uses
        /// CollabButton_ReadyToOpenCollab, so find text through the attribute and not by building
        /// it from the name.
        /// </summary>
        [LocalizedValue(Key = "CollabButton_ReadyToOpenCollab")]
        ReadyToOpenCollaboration,

        [LocalizedValue(Key = "CollabButton_ConfigMissing")]
        ConfigMissing,

        [LocalizedValue(Key = "CollabButton_SessionNotSupported")]
        SessionNotSupported,

        [LocalizedValue(Key = "CollabButton_NotModeratorAndNotInvited")]
        NotModeratorAndNotInvited,

        [LocalizedValue(Key = "CollabButton_NoActiveCall")]
        NoActiveCall,

        [LocalizedValue(Key = "CollabButton_NotReadyYet")]
        NotReadyYet
    }
}
