using System.Linq;

namespace SpotlightView.ViewModels
{
    /// <summary>
    /// Defines the types of requests that the moderator can send to the conferene system
    /// </summary>
    internal enum ModeratorControlRequestType
    {
        /// <summary>
        /// Moderator requests to mute participants
        /// </summary>
        MuteParticipants,
        /// <summary>
        /// Moderator requests to unmute participants
        /// </summary>
        UnmuteParticipants,
        /// <summary>
        /// Moderator requests to drop participants from the conference
        /// </summary>
        DropParticipants,
        /// <summary>
        /// Moderator request to promote to a participant to moderator
        /// </summary>
        PromoteToModerator,

        /// <summary>
        /// Moderator request to demote a participant
        /// </summary>
        DemoteToParticipant,

        /// <summary>
        /// Moderator request to promote a participant to presenter
        /// </summary>
        PromoteToPresenter,

        /// <summary>
        /// Moderator request to set lecture mode on
        /// </summary>
        LectureOn,

        /// <summary>
        /// Moderator request off lecture mode
        /// </summary>
        LectureOff,

        /// <summary>
        /// Moderator request to mute all participants
        /// </summary>
        SilenceConference,

        /// <summary>
        /// Moderator request to unmute all participants
        /// </summary>
        UnsilenceConference,

        /// <summary>
        /// Moderator request to set the continuation mode on
        /// </summary>
        ContinuationModeOn,

        /// <summary>
        /// Moderator request to set the continuation mode off
        /// </summary>
        ContinuationModeOff,

        /// <summary>
        /// Moderator request to lock the conference
        /// </summary>
        LockModeOn,

        /// <summary>
        /// Moderator request to unlock the conference
        /// </summary>
        LockModeOff,

        /// <summary>
        /// Moderator request to enable entry/exit tone
        /// </summary>
        EntryExitToneOn,

        /// <summary>
        /// Moderator request to disable entry/exit tone
        /// </summary>
        EntryExitToneOff,

        /// <summary>
        /// Moderator request to end the conference
        /// </summary>
        KillConference
    }
}
