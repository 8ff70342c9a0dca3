/*
 * Declares the contract for one call session and its conference features: state flags, participant
 * lookups, conference settings grouped under IAacConference, and call operations such as Start,
 * Hold, Merge, Transfer and AddParticipant. Callers read state through the properties and
 * PropertyChanged, and act through the operation methods. A second session can be staged in
 * TargetSession and then either activated or dropped. IModeratorControlsFunctions, declared below,
 * adds moderator actions for a whole conference or for a single participant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;

namespace Flare.SessionService.Interfaces
{
    /// <summary>
    /// Besides the members listed here, an implementer must also provide those of
    /// IOperationalCapabilityAccessor, IFlareSessionOperations and IModeratorControlsFunctions.
    /// </summary>
    public interface IFlareSession : IOperationalCapabilityAccessor, IFlareSessionOperations, IModeratorControlsFunctions
    {
        /// <summary>
        /// The interface does not inherit INotifyPropertyChanged, so casting an IFlareSession to
        /// that interface succeeds only if the implementing class declares it itself.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        SessionState CurrentState { get; set; }
        /// <summary>
        /// CallState has the same SessionState type as CurrentState but is a separate settable
        /// property; nothing in this contract keeps the two equal.
        /// </summary>
        SessionState CallState { get; set; }
        CollaborationState WebCollaborationState { get; set; }

        bool IsVideo { get; set; }
        bool IsHeld { get; set; }
        bool IsMergePending { get; }
        bool IsTransferPending { get; }
        bool IsCollabLocallyConnected { get; set; }
        bool AllowStartWebCollab { get; set; }
        /// <summary>
        /// Has no setter; the only pickup-related writers in this contract are
        /// StartPickupInProgress and StopPickupInProgress.
        /// </summary>
        bool IsPickupInProgress { get; }
        bool IsInLineInUseState { get; }

        bool ShouldHandleSessionChangedEvent { get; set; }
        int AssociatedSpotlightSessionId { get; set;}
        List<IParticipant> Participants{ get; }
        IParticipant GetParticipantInFocus();
        IParticipant RemoteSessionParticipant{ get;}
        IParticipant GetParticipantByUri(string uri);
        IParticipant GetParticipantByParticipantAddress(string address);
        /// <summary>
        /// Returns a list, so callers should expect one uri to match several exited entries.
        /// </summary>
        IList<IParticipant> GetExitedParticipants(string uri);
        IList<IParticipant> ExitedParticipants { get; }
        IParticipant GetLocalParticipant();

        /// <summary>
        /// The session that this one is about to become (e.g. while a merge or transfer is pending).
        /// </summary>
        IFlareSession TargetSession { get; set; }

        /// <summary>
        /// Makes the pending TargetSession the current session.
        /// </summary>
        void ActivateTargetSession();

        /// <summary>
        /// Drops the pending TargetSession; the current session stays.
        /// </summary>
        void ResetTargetSession();
        string GetSessionName();
        void SetSessionName(string name);
        System.Uri GetSessionImageUri();
        void SetSessionImageUri(System.Uri imageUri);
        /// <summary>
        /// Calling GetParticipants() with no argument passes ParticipationState.NA; C# compiles a
        /// default value into each call site, so changing it here reaches callers only when they
        /// are rebuilt.
        /// </summary>
        IList<IParticipant> GetParticipants(ParticipationState participationState = ParticipationState.NA);
        /// <summary>
        /// Every class already has a public ToString from object, which satisfies this member, so
        /// declaring it adds no obligation for implementers.
        /// </summary>
        string ToString();
        void StartPickupInProgress();
        void StopPickupInProgress();
        IFlareSession Proxy { get; }
        SessionType ConcreteType { get; }

        string SessionRemoteAddress { get; set; }

        int ConnectionId { get; set; }
        int ConferenceId { get; set; }

        SessionDirection Direction { get; set; }
        int LineAppearanceId { get; set; }

        DateTime StartTime { get; }
        DateTime EndTime { get; }

        bool IsAudioMuted { get; set; }
        bool IsVideoMuted { get; set; }

        Flare.Framework.Interfaces.ISessionTimer SessionElapsedTickTimer { get; }
        int TargetId { get; }

        bool CanParticipateInMergeAllSessions { get; set; }

        #region IAacConference
        bool IsLectureModeOn { get; set; }
        bool IsLocked { get; set; }
        bool IsLocallyModerated { get; }
        bool IsConferenceMusicOn { get; }
        bool IsConferenceAudioMuted { get; }
        bool MaxNumberOfParticipantsReached { get; }
        int ConferenceParticipantCount { get; }
        int MaxNumberOfParticipantsAllowed { get; }
        bool ContinueAfterModeratorHangup { get; set; }
        bool IsConferenceVideoEnabled { get; set; }
        bool IsEntryExitTonesOn { get; set; }
        Uri WebConferenceUri { get; set; }
        bool IsInitializingWebConference { get; set; }
        bool IsWebConferenceActive { get; set; }
        string ConferenceLabel { get; }
        List<IParticipant> ParticipantsToAdd { get; }
        List<IParticipant> ToBeMergedParticipants { get; }
        IFlareSession CurrentSession { get; }
        void ReadyToEnd();

        #endregion
        #region Flare Session Operations

        void Start();
        void DialMessagingService();
        void End(bool dropAllParticipants);
        void Hold();
        void Unhold();
        /// <summary>
        /// One method serves both media, with isVideo choosing which; IsAudioMuted and IsVideoMuted
        /// are settable as well.
        /// </summary>
        void Mute(Boolean isVideo);
        void UnMute(Boolean isVideo);
        void BroadcastCurrentCapability();
        void BroadcastCurrentState();

        void Accept();
        void Ignore();

        void Merge(IFlareSession session);
        void Transfer(IFlareSession session);

        /// <summary>
        /// A null argument is ambiguous between this overload and the IList&lt;IParticipant&gt; one
        /// and will not compile; cast the null to the intended list type.
        /// </summary>
        void AddParticipants(IList<IContact> contacts);
        void AddParticipants(IList<IParticipant> participants);
        void AddParticipant(IParticipant participant);
        void AddParticipant(string participantUri, IContact contact);
        void AddParticipant(string participantAddress, string displayName, bool isFocus, ParticipationState participationState);
        void AddVideoMedia();
        void RemoveVideoMedia();

        int GetInvitingParticipantCount();

        void AddCollabMedia();
        void RemoveCollabMedia();

        void SendDTMFDigit(string digit);
        void RemoveParticipant(IParticipant participant);
        void RemoveAllParticipants();
        void MarkAllParticipantsDropped();

        bool IsConferenceUriAvailable();

        /// <summary>
        /// Overload of Merge(IFlareSession) with an added mergeAllSession flag;
        /// CanParticipateInMergeAllSessions above is a separate per-session setting.
        /// </summary>
        void Merge(IFlareSession session, bool mergeAllSession);

        /// <summary>
        /// Takes a target address string, unlike Transfer, which takes another IFlareSession.
        /// </summary>
        void BlindTransfer(string targetUri); 
        #endregion
    }

    public interface IModeratorControlsFunctions
    {
        void ApplyModeratorFunction(ConferenceModeratorFunction functionToApply);
        void ApplyModeratorFunctionToParticipant(ConferenceModeratorParticipantFunction functionToApply, IParticipant participant);
    }
}
