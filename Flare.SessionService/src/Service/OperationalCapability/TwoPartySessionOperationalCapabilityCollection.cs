/*
 * Builds the starting capability table for a two-party session with fourteen entries, of which
 * only IsChildOperational and AddParticipant start enabled. TwoPartySessionCapabilityUpdater then
 * changes these flags as session state, settings and application permissions change. For example,
 * Transfer and DtmfDigits turn on only when the call becomes Active, and StartNewCall turns on
 * only when lines are free, the call is Initialized and it has participants.
 */
namespace Flare.SessionService.Service.OperationalCapability
{
    using Flare.Framework.Base;
    using Galdevia.UCA.Logger;
    using global::FlarePolicy;

    public class TwoPartySessionOperationalCapabilityCollection : GeneralOperationalCapabilityCollection
    {
        #region Constructor
     
        /// <summary>
        /// Initializes a new instance of the TwoPartySessionOperationalCapabilityCollection class.
        /// </summary>
        public TwoPartySessionOperationalCapabilityCollection(ILogger logger)
            : base(logger)
        {
            this.InitCapabilities();
        }


        #endregion

        #region Methods

        /// <summary>
        /// initializes the capabilities.
        /// </summary>
        private void InitCapabilities()
        {
            // Each assignment replaces any existing entry for its identifier. The boolean argument
            // is that capability's starting value.
            this.Capabilities[FlareCapabilityIdentifier.IsChildOperational] = new Capability(FlareCapabilityIdentifier.IsChildOperational, true);
            this.Capabilities[FlareCapabilityIdentifier.AudioShare] = new Capability(FlareCapabilityIdentifier.AudioShare, false);
            this.Capabilities[FlareCapabilityIdentifier.CallRecord] = new Capability(FlareCapabilityIdentifier.CallRecord, false);
            this.Capabilities[FlareCapabilityIdentifier.VideoShare] = new Capability(FlareCapabilityIdentifier.VideoShare, false);
            this.Capabilities[FlareCapabilityIdentifier.Collaboration] = new Capability(FlareCapabilityIdentifier.Collaboration, false);
            this.Capabilities[FlareCapabilityIdentifier.StartWebCollab] = new Capability(FlareCapabilityIdentifier.StartWebCollab, false);
            this.Capabilities[FlareCapabilityIdentifier.Transfer] = new Capability(FlareCapabilityIdentifier.Transfer, false);
            // AddParticipant starts on, but the updater's first pass through the hold handler
            // immediately sets it to the opposite of IsHeld.
            this.Capabilities[FlareCapabilityIdentifier.AddParticipant] = new Capability(FlareCapabilityIdentifier.AddParticipant, true);
            this.Capabilities[FlareCapabilityIdentifier.PutOnHold] = new Capability(FlareCapabilityIdentifier.PutOnHold, false);
            this.Capabilities[FlareCapabilityIdentifier.DtmfDigits] = new Capability(FlareCapabilityIdentifier.DtmfDigits, false);
            this.Capabilities[FlareCapabilityIdentifier.StartNewCall] = new Capability(FlareCapabilityIdentifier.StartNewCall, false);
            this.Capabilities[FlareCapabilityIdentifier.DropVideo] = new Capability(FlareCapabilityIdentifier.DropVideo, false);
            this.Capabilities[FlareCapabilityIdentifier.MergingSession] = new Capability(FlareCapabilityIdentifier.MergingSession, false);
            this.Capabilities[FlareCapabilityIdentifier.SwitchLayout] = new Capability(FlareCapabilityIdentifier.SwitchLayout, false);

        }


        #endregion
    }
}
