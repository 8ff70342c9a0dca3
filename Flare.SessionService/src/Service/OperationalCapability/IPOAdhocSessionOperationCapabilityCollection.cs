/*
 * Builds a fixed table of session-level capabilities for ad hoc IPO sessions in the Capabilities
 * table inherited from the general collection. The constructor passes the logger to the base and
 * then fills the table, so every instance starts with the same thirteen entries. Only the three
 * hold-related entries (HoldIsAvailable, Hold, IncludeHeldCalls) are created with true; mute,
 * resume, recording, volume, start and video entries are created with false.
 */
using Galdevia.UCA.Logger;
using Flare.Framework.Base;
using FlarePolicy;

namespace Flare.SessionService.Service.OperationalCapability
{
    /// <summary>
    /// a collection class which represents any IPO operation for session level
    /// it could simply enable one system capability or compose couples of capabilities
    /// </summary>
    public class IPOAdhocSessionOperationCapabilityCollection : GeneralOperationalCapabilityCollection
    {
        public IPOAdhocSessionOperationCapabilityCollection(ILogger logger)
            : base(logger)
        {
            // This runs only after the base constructor has finished, so the inherited
            // Capabilities table already exists when it is filled.
            InitCapabilities();
        }

        private void InitCapabilities()
        {
            // Each entry is stored under the same identifier it is constructed with, and the
            // second argument is the value that entry starts with.
            Capabilities[FlareCapabilityIdentifier.HoldIsAvailable] = new Capability(FlareCapabilityIdentifier.HoldIsAvailable, true);
            Capabilities[FlareCapabilityIdentifier.Unmute] = new Capability(FlareCapabilityIdentifier.Unmute, false);
            Capabilities[FlareCapabilityIdentifier.IsMuted] = new Capability(FlareCapabilityIdentifier.IsMuted, false);
            Capabilities[FlareCapabilityIdentifier.Mute] = new Capability(FlareCapabilityIdentifier.Mute, false);
            Capabilities[FlareCapabilityIdentifier.Resume] = new Capability(FlareCapabilityIdentifier.Resume, false);
            Capabilities[FlareCapabilityIdentifier.IsRecording] = new Capability(FlareCapabilityIdentifier.IsRecording, false);
            Capabilities[FlareCapabilityIdentifier.VolumeUpDown] = new Capability(FlareCapabilityIdentifier.VolumeUpDown, false);
            Capabilities[FlareCapabilityIdentifier.Hold] = new Capability(FlareCapabilityIdentifier.Hold, true);
            Capabilities[FlareCapabilityIdentifier.HoldAllSessions] = new Capability(FlareCapabilityIdentifier.HoldAllSessions, false);
            Capabilities[FlareCapabilityIdentifier.ResumeAllSessions] = new Capability(FlareCapabilityIdentifier.ResumeAllSessions, false);
            Capabilities[FlareCapabilityIdentifier.AllowStart] = new Capability(FlareCapabilityIdentifier.AllowStart, false);
            Capabilities[FlareCapabilityIdentifier.Video] = new Capability(FlareCapabilityIdentifier.Video, false);
            Capabilities[FlareCapabilityIdentifier.IncludeHeldCalls] = new Capability(FlareCapabilityIdentifier.IncludeHeldCalls, true);
        }
    }
}
