using DalteRix.Client.Library;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace FlarePolicy
{
    public class IPOfficePolicy:FlarePolicy
    {
        public IPOfficePolicy()
        {
            
          // Must equal the "IPOPolicy" name published by the router on a custom server event.
          PolicyIdentifier = "IPOPolicy";
        }

        /// <summary>
        /// No requirement handler, so activation and deactivation are skipped for this policy.
        /// </summary>
        public override IFlarePolicyRequirementHandler RequirementHandler
        {
            get
            {
                return null;
            }
        }

         protected override void AddDefaultCapabilities()
         {
             this.AddCapability(new Capability(FlareCapabilityIdentifier.IPOExpandedPersonalContactCard));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.IPOPowerUser));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.IPOExternalCall));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.IPOExtendedMWI));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.IPOAdhocConference));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.IPOAuthCode));
             // Both DenyAddParticipant and AllowAddParticipant are added; the capability manager
             // receives each as given.
             this.AddCapability(new Capability(FlareCapabilityIdentifier.DenyAddParticipant));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowEnd));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowAddParticipant));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowAsMergeTarget));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowAsTransferTarget));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowStartCollab));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowSessionControl));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowMultipleParticipants));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowVideo));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowAudioMute));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowVideoMute));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowHold));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowStartCall));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowJoinLine));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowCollab));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowMultiIM));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowChangePassword));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowIPOAdhocConference));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowBlindTransfer));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowAgentMode));

         }
    }
}
