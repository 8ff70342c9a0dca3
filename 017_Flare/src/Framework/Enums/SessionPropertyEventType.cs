namespace Flare.Framework.Enums
{
	/// <summary>
	/// Members are implicitly numbered, so inserting one shifts every later value.
	/// </summary>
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
        IsTransferPending
	}

}
