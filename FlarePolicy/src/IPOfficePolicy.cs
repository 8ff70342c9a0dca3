/*
 * IP Office policy with the identifier "IPOPolicy", no requirement handler and a fixed default
 * list of 39 capabilities. They are registered in the order shown, which is also their order in
 * Capabilities. All 39 identifiers differ, so the base class duplicate check drops none of them.
 */
using DalteRix.Client.Library;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;



namespace FlarePolicy
{
    public class IPOfficePolicy : FlarePolicy
    {
        public IPOfficePolicy() : base()
        {
            // Set after AddDefaultCapabilities has run, because the base constructor runs first.
            // Must equal the "IPOPolicy" name published by the router on a custom server event.
            PolicyIdentifier = "IPOPolicy";
        }

        /// <summary>
        /// Returns null, so any caller must check for null before calling ActivateHandler or any
        /// other handler method on it.
        /// </summary>
        public override IFlarePolicyRequirementHandler RequirementHandler
        {
            get { return null; }
        }

        /// <summary>
        /// Called from the base constructor before this class's constructor body runs, so
        /// PolicyIdentifier is still null here and must not be relied on.
        /// </summary>
        protected override void AddDefaultCapabilities()
        {
            AddCapability(new Capability(FlareCapabilityIdentifier.CallHistory));
            AddCapability(new Capability(FlareCapabilityIdentifier.InstantMessage));
            AddCapability(new Capability(FlareCapabilityIdentifier.IPOExpandedPersonalContactCard));
            AddCapability(new Capability(FlareCapabilityIdentifier.IPOBasicUser));
            AddCapability(new Capability(FlareCapabilityIdentifier.IPOPowerUser));
            AddCapability(new Capability(FlareCapabilityIdentifier.IPOExternalCall));
            AddCapability(new Capability(FlareCapabilityIdentifier.IPOExtendedMWI));
            AddCapability(new Capability(FlareCapabilityIdentifier.TransferCalls));
            AddCapability(new Capability(FlareCapabilityIdentifier.BlindTransfer));
            // From here on, several entries pass an explicit null second argument. AddCapability
            // treats both forms alike because it compares only CapabilityId.
            AddCapability(new Capability(FlareCapabilityIdentifier.ConferenceLabel, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.ModeratorControls, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.MoreControls, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.AddParticipant, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.RosterFan, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.Carousel, null));
            
            // IPOAdhocConference is a separate identifier from the AdhocConferences value that the
            // Aura requirement handler toggles, while MergeCalls is the same identifier in both.
            AddCapability(new Capability(FlareCapabilityIdentifier.IPOAdhocConference, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.MergeCalls, null));

            AddCapability(new Capability(FlareCapabilityIdentifier.IPOAuthCode, null));
            // AddParticipant, AllowAddParticipant and DenyAddParticipant are three separate
            // identifiers, and all three are added. None of them replaces another here.
            AddCapability(new Capability(FlareCapabilityIdentifier.DenyAddParticipant, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowChangePassword, null));
            AddCapability(new Capability(FlareCapabilityIdentifier.WebCollab));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowAgentMode));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowEnd));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowAddParticipant));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowAsMergeTarget));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowAsTransferTarget));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowStartCollab));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowSessionControl));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowMultipleParticipants));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowVideo));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowAudioMute));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowVideoMute));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowHold));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowStartCall));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowJoinLine));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowCollab));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowMultiIM));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowIPOAdhocConference));
            AddCapability(new Capability(FlareCapabilityIdentifier.AllowBlindTransfer));
        }
    }
}
