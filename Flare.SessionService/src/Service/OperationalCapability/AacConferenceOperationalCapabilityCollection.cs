/*
 * Seeds a conference's operational capabilities with the starting values that the conference
 * updater later adjusts.
 */
using Flare.Framework.Base;
using FlarePolicy;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.OperationalCapability
{
    public class AacConferenceOperationalCapabilityCollection : GeneralOperationalCapabilityCollection
    {
        public AacConferenceOperationalCapabilityCollection(ILogger logger) : base(logger)
        {
            InitCapabilities();
        }

        /// <summary>
        /// Each entry is stored under its own identifier, so a repeated assignment would replace
        /// the earlier capability. ConferenceCapabilityStates, ConferencePinnedConf and
        /// ConferenceParticipants start true and the rest false; the AacConference updater never
        /// sets ConferenceCapabilityStates or ConferencePinnedConf.
        /// </summary>
        private void InitCapabilities()
        {
            Capabilities[FlareCapabilityIdentifier.ConferenceCapabilityStates] = new Capability(FlareCapabilityIdentifier.ConferenceCapabilityStates, true);
            Capabilities[FlareCapabilityIdentifier.ConferenceResume] = new Capability(FlareCapabilityIdentifier.ConferenceResume, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceHold] = new Capability(FlareCapabilityIdentifier.ConferenceHold, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceAllowModeratedCollab] = new Capability(FlareCapabilityIdentifier.ConferenceAllowModeratedCollab, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceStartWebCollab] = new Capability(FlareCapabilityIdentifier.ConferenceStartWebCollab, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceExit] = new Capability(FlareCapabilityIdentifier.ConferenceExit, false);
            Capabilities[FlareCapabilityIdentifier.ConferencePinnedConf] = new Capability(FlareCapabilityIdentifier.ConferencePinnedConf, true);
            // Starts true, but the conference updater disables it whenever the call is held.
            Capabilities[FlareCapabilityIdentifier.ConferenceParticipants] = new Capability(FlareCapabilityIdentifier.ConferenceParticipants, true);
            Capabilities[FlareCapabilityIdentifier.ConferenceInitiateNWayAdhoc] = new Capability(FlareCapabilityIdentifier.ConferenceInitiateNWayAdhoc, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceAddParticipant] = new Capability(FlareCapabilityIdentifier.ConferenceAddParticipant, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceReject] = new Capability(FlareCapabilityIdentifier.ConferenceReject, false);
            Capabilities[FlareCapabilityIdentifier.VideoControl] = new Capability(FlareCapabilityIdentifier.VideoControl, false);
            Capabilities[FlareCapabilityIdentifier.MergeAllSessions] = new Capability(FlareCapabilityIdentifier.MergeAllSessions, false);
        }
    }
}
