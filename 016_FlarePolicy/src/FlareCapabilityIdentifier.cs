namespace FlarePolicy
{
    /// <summary>
    /// Identifiers each policy grants; values after the IPO marker belong to the IPO policy, though
    /// some, like AllowMultiIM, are also used by Aura.
    /// </summary>
    public enum FlareCapabilityIdentifier
    {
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
    }
  
}
