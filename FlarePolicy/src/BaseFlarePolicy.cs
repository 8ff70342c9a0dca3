/*
 * Defines the starting policy with contacts, presence, audio calls and video calls. It is marked
 * active on construction and has no requirement handler.
 */
using DalteRix.Client.Library;

namespace FlarePolicy
{
    public class BaseFlarePolicy:FlarePolicy
    {
        public BaseFlarePolicy()
        {
            IsActive = true;
            PolicyIdentifier = "BaseFlarePolicy";
        }

        public override IFlarePolicyRequirementHandler RequirementHandler
        {
            get
            {
                // Returning null makes the coordinator skip handler activation and deactivation
                // whenever this policy is switched in or out.
                return null;
            }
        }

        protected override void AddDefaultCapabilities()
        {
            this.AddCapability(new Capability(FlareCapabilityIdentifier.OutlookContacts));
            this.AddCapability(new Capability(FlareCapabilityIdentifier.Presence));
            this.AddCapability(new Capability(FlareCapabilityIdentifier.AudioCalls));
            this.AddCapability(new Capability(FlareCapabilityIdentifier.VideoCalls));
        }
    }
}
