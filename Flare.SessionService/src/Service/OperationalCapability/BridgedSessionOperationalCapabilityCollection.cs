/*
 * Seeds a bridged session's capabilities with the starting values that the bridged-session updater
 * then adjusts.
 */
using FlarePolicy;
using Flare.Framework.Base;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.OperationalCapability
{
    public class BridgedSessionOperationalCapabilityCollection : GeneralOperationalCapabilityCollection
    {
        public BridgedSessionOperationalCapabilityCollection(ILogger logger) : base(logger)
        {
            InitCapabilities();
        }

        /// <summary>
        /// ConferenceCapabilityStates and ConferenceParticipants start true and the rest false. The
        /// bridged-session updater never sets ConferenceResume or ConferenceCapabilityStates, and
        /// ConferenceTransferCall and ConferenceSwitchTo appear here but not in the conference
        /// collection.
        /// </summary>
        private void InitCapabilities()
        {
            Capabilities[FlareCapabilityIdentifier.ConferenceTransferCall] = new Capability(FlareCapabilityIdentifier.ConferenceTransferCall, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceCapabilityStates] = new Capability(FlareCapabilityIdentifier.ConferenceCapabilityStates, true);
            Capabilities[FlareCapabilityIdentifier.ConferenceExit] = new Capability(FlareCapabilityIdentifier.ConferenceExit, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceParticipants] = new Capability(FlareCapabilityIdentifier.ConferenceParticipants, true);
            Capabilities[FlareCapabilityIdentifier.ConferenceAddParticipant] = new Capability(FlareCapabilityIdentifier.ConferenceAddParticipant, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceReject] = new Capability(FlareCapabilityIdentifier.ConferenceReject, false);
            Capabilities[FlareCapabilityIdentifier.VideoControl] = new Capability(FlareCapabilityIdentifier.VideoControl, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceResume] = new Capability(FlareCapabilityIdentifier.ConferenceResume, false);
            Capabilities[FlareCapabilityIdentifier.ConferenceSwitchTo] = new Capability(FlareCapabilityIdentifier.ConferenceSwitchTo, false);
        }
    }
}
