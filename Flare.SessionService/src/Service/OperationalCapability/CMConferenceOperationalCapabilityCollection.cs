/*
 * Builds the starting capability table for a conference. IsChildOperational and AddParticipant
 * start enabled, while DropParticipant, PutOnHold, DtmfDigits and DropVideo start disabled. The
 * conference updater later changes these flags as conference state changes, but it never sets
 * PutOnHold, so that flag keeps its starting value.
 */
namespace Flare.SessionService.Service.OperationalCapability
{
    using global::FlarePolicy;
    using Flare.Framework.Base;
    using Galdevia.UCA.Logger;

    public class CMConferenceOperationalCapabilityCollection : GeneralOperationalCapabilityCollection
    {
        #region Constructor
     
        /// <summary>
        /// Initializes a new instance of the CMConferenceOperationalCapabilityCollection class.
        /// </summary>
        public CMConferenceOperationalCapabilityCollection(ILogger logger)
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
            // Assigning through the indexer replaces any existing entry, so each identifier holds
            // exactly one Capability. The boolean argument is that capability's starting value.
            this.Capabilities[FlareCapabilityIdentifier.IsChildOperational] = new Capability(FlareCapabilityIdentifier.IsChildOperational, true);
            this.Capabilities[FlareCapabilityIdentifier.DropParticipant] = new Capability(FlareCapabilityIdentifier.DropParticipant, false);
            this.Capabilities[FlareCapabilityIdentifier.AddParticipant] = new Capability(FlareCapabilityIdentifier.AddParticipant, true);
            this.Capabilities[FlareCapabilityIdentifier.PutOnHold] = new Capability(FlareCapabilityIdentifier.PutOnHold, false);
            this.Capabilities[FlareCapabilityIdentifier.DtmfDigits] = new Capability(FlareCapabilityIdentifier.DtmfDigits, false);
            this.Capabilities[FlareCapabilityIdentifier.DropVideo] = new Capability(FlareCapabilityIdentifier.DropVideo, false);
        }


        #endregion
    }
}
