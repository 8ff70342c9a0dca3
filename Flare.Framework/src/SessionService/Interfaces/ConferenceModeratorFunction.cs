/*
 * Two enums: conference-wide moderator actions, and moderator actions aimed at one participant.
 */
namespace Flare.SessionService.Interfaces
{
    public enum ConferenceModeratorFunction
    {
        LectureMode,
        Locked,
        Continuation,
        EntryExitTones,
        MuteAll,
        UnMuteAll,
        EndConferenceImmediately
    }

    public enum ConferenceModeratorParticipantFunction
    {
        Drop,
        Mute,
        Moderator,
        Presenter
    }
}
