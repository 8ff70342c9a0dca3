/*
 * Session properties whose changes are reported, numbered implicitly from CurrentState = 0 to
 * SessionNameChanged = 28. The names after that are aliases of earlier values, so State and
 * SessionState both equal CurrentState, and a switch can use only one name per value.
 */
namespace Flare.Framework.Enums
{
	public enum SessionPropertyEventType
	{
		CurrentState,
		SessionInfo,
		CallState,
		StartTime,
		RemoteSessionParticipant,
        LineAppearanceId,
		IsVideo,
		IsHeld,
		IsAudioMuted,
		IsVideoMuted,
		ConcreteType,
		IsLectureModeOn,
		IsLocked,
		IsLocallyModerated,
		IsConferenceMusicOn,
		ContinueAfterModeratorHangup,
		IsConferenceVideoEnabled,
		IsConferenceAudioMuted,
		MaxNumberOfParticipantsReached,
		ConferenceParticipantCount,
        MaxNumberOfParticipantsAllowed,
		IsEntryExitTonesOn,
	    WebConferenceUri,
	    IsWebConferenceActive,
        IsCollabLocallyConnected,
        WebCollaborationState,
        IsMergePending,
        IsTransferPending,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        SessionNameChanged,
        /// <summary>
        /// CollaborationState aliases WebCollaborationState (25), so Enum.ToString on that value
        /// may return either name.
        /// </summary>
        CollaborationState = WebCollaborationState,
        ConferenceParticipantCountChanged = ConferenceParticipantCount,
        ContinueAfterModeratorHangupChanged = ContinueAfterModeratorHangup,
        /// <summary>
        /// HoldChanged equals IsHeld, value 7.
        /// </summary>
        HoldChanged = IsHeld,
        IsCollabConnectedChanged = IsCollabLocallyConnected,
        IsConferenceMusicOnChanged = IsConferenceMusicOn,
        IsConferenceVideoEnabledChanged = IsConferenceVideoEnabled,
        IsEntryExitTonesOnChanged = IsEntryExitTonesOn,
        IsLectureModeChanged = IsLectureModeOn,
        IsLocallyModeratedChanged = IsLocallyModerated,
        IsLockedChanged = IsLocked,
        /// <summary>
        /// IsMutedChanged aliases IsAudioMuted (8), not IsVideoMuted (9).
        /// </summary>
        IsMutedChanged = IsAudioMuted,
        IsWebConferenceActiveChanged = IsWebConferenceActive,
        LineAppearanceIdChanged = LineAppearanceId,
        MaxNumberOfParticipantsAllowedChanged = MaxNumberOfParticipantsAllowed,
        MaxNumberOfParticipantsReachedChanged = MaxNumberOfParticipantsReached,
        SessionState = CurrentState,
        State = CurrentState,
        WebConferenceUriChanged = WebConferenceUri
	}

}
