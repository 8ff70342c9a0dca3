namespace Flare.Framework.Enums
{
	/// <summary>
	/// ParticipantProperties and ParticipantPropertyEventType share names but are numbered
	/// differently.
	/// </summary>
	public enum ParticipantProperties
	{
		//IFlareParticipant properties
		DisplayName,
		IsFocus,
		ParticipationState,
        ContactReference
	}

	public enum ParticipantPropertyEventType
	{
		ParticipationState,
		ParticipantRemoteAddress,
		DisplayName,
		ImageUri,
		HandleType,
		IsFocus,
		IsActiveTalker,
		IsModerator,
		IsPresenter,
		IsParticipantAudioMuted,
		HasBeenDemotedFromModerator,
		HasJoinedWebConference,
		ParticipantHasVideo,
		ParticipantHasAudio,
		// Names the other parts use; where a part names an existing value differently, that name is an alias of it.
		ConferenceOwnerChange
	}
}
