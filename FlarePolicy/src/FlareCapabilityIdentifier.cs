/*
 * Lists every capability a policy can grant or other code can query, as one enum whose implicit
 * values count up from zero in declaration order. The trailing members are aliases assigned to
 * earlier members and add no new values. For example, Video, VideoCalling and VideoCalls are
 * equal, so a check against any one of them matches the others.
 */
namespace FlarePolicy
{
    /// <summary>
    /// Because several names share one value, ToString and Enum.GetName on an aliased value may
    /// return any of its names. Code that must tell capabilities apart should therefore compare
    /// values, not names.
    /// </summary>
    public enum FlareCapabilityIdentifier
    {
        /// <summary>
        /// OutlookContacts is 0, PPMContacts is 1, and so on. Inserting or reordering members
        /// before the alias block renumbers every later member, which matters to anything that
        /// stores or sends these numbers. Aliases refer to their targets by name, so they stay in
        /// step.
        /// </summary>
        OutlookContacts
        , PPMContacts
        , DefaultContactFiltering
        , Presence
        , InstantMessage
        , CallHistory
        , AudioCalls
        , VideoCalls
        , TransferCalls
        , MergeCalls
        , MergeCallToConf
        , MoreControls
        , AddParticipant
        , AdhocConferences
        , RosterFan
        , Carousel
        , ModeratorControls
        , ConferenceLabel
        , ActiveTalker
        , WebCollab
        //IPO Capabilities.
        , IPOExpandedPersonalContactCard
        , IPOBasicUser
        , IPOPowerUser
        , IPOExternalCall
        , IPOExtendedMWI
        , IPOAdhocConference
        , IPOAuthCode
        , DenyAddParticipant   
        , BlindTransfer
        , AllowEnd 
        , AllowAddParticipant
        , AllowAsMergeTarget
        , AllowAsTransferTarget 
        , AllowStartCollab 
        , AllowSessionControl
        , AllowMultipleParticipants
        , AllowVideo 
        , AllowAudioMute 
        , AllowVideoMute 
        , AllowHold 
        , AllowStartCall 
        , AllowJoinLine 
        , AllowCollab 
        , AllowMultiIM 
        , AllowChangePassword 
        , AllowIPOAdhocConference 
        , AllowBlindTransfer 
        , AllowAgentMode
        // Capabilities the other parts query.
        , CONFERENCE_BUILD
        , CallHistoryAccessOntoOnexpserver
        , CanDialOut
        , CapabilityForceLinkAggregation
        , CirrusWSCollaboration
        , ContactPanelLingering
        , ConverencingMeConference
        , FlareCapability_IPOCanSetUserToOnBusy
        , PMAvailable
        , RequestAddAudioShare
        , SHOW_ADDRESS_IN_PARTICIPANT_NAME
        , ShowVideoAll
        , StartVideoShare
        // Operational capabilities of a session.
        , AudioShare
        , CallRecord
        , Collaboration
        , ConferenceAddParticipant
        , ConferenceAllowModeratedCollab
        , ConferenceCapabilityStates
        , ConferenceExit
        , ConferenceHold
        , ConferenceInitiateNWayAdhoc
        , ConferenceParticipants
        , ConferencePinnedConf
        , ConferenceReject
        , ConferenceResume
        , ConferenceStartWebCollab
        , ConferenceSwitchTo
        , ConferenceTransferCall
        , DropParticipant
        , DropVideo
        , DtmfDigits
        , Hold
        , HoldAllSessions
        , HoldIsAvailable
        , IncludeHeldCalls
        , IsChildOperational
        , IsMuted
        , IsRecording
        , MergeAllSessions
        , MergingSession
        , Mute
        , PutOnHold
        , REMOTE_HOLD
        , Resume
        , ResumeAllSessions
        , StartNewCall
        , StartWebCollab
        , SwitchLayout
        , Transfer
        , Unmute
        , VideoControl
        , VideoShare
        , VolumeUpDown
        // Other names of the capabilities above.
        , AllowStart = AllowStartCall
        , CallTransfer = TransferCalls
        , ChangetoAgentMode = AllowAgentMode
        , CreateAdHocConference = AdhocConferences
        , Video = VideoCalls
        , VideoCalling = VideoCalls
        , AACModeratorOperations = ModeratorControls
        , AACWebCollaborationPPMPolicyMoreAAC = WebCollab
        , AddCall = MergeCallToConf
        , JoinCall = MergeCalls
        , Conferencing = AdhocConferences
        , LaunchConference = IPOAdhocConference
        , ManagePersonalContacts = IPOExpandedPersonalContactCard
        , CapabilityDesktopAsams = AllowChangePassword
        , CollaborationEnabled = WebCollab
        , ConferenceAllowModeratedCollabOption = WebCollab
        , CollaborationAllowed = ConferenceAllowModeratedCollab
    }
  
}
