/*
 * Defines a policy whose capability set centres on call history, messaging, conferencing, call
 * merging and transfer, and collaboration. It shares one requirement handler instance through the
 * Unity container. The constructor looks up a handler registered under
 * AuraPolicyRequirementHandler's full type name. If none is found, it creates a handler and
 * registers that instance under the same name, so every later AuraPolicy reuses it. The
 * capabilities this policy grants are listed in the AddDefaultCapabilities override.
 */
using DalteRix.Client.Library;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace FlarePolicy
{
    public class AuraPolicy:FlarePolicy
    {
         
        private AuraPolicyRequirementHandler requirementHandler;
        public AuraPolicy()
        {

          PolicyIdentifier = "AuraPolicy";
          // The registration name is the handler type's full name. Resolving by that same name
          // later returns the instance registered in the else branch below.
          if (ServiceLocator.Current.GetInstance<IUnityContainer>()
                .IsRegistered<IFlarePolicyRequirementHandler>(typeof(AuraPolicyRequirementHandler)
                      .FullName))
          {
              requirementHandler = (AuraPolicyRequirementHandler)ServiceLocator
                                        .Current.GetInstance<IFlarePolicyRequirementHandler>(typeof(AuraPolicyRequirementHandler)
                                        .FullName);
          }
          else
          {
              requirementHandler = new AuraPolicyRequirementHandler();
              ServiceLocator
                       .Current
                       .GetInstance<IUnityContainer>()
                       .RegisterInstance<IFlarePolicyRequirementHandler>(
                             typeof(AuraPolicyRequirementHandler).FullName
                             , requirementHandler);
          }
        }

        /// <summary>
        /// The coordinator activates this handler when the policy becomes current and deactivates
        /// it when an overlapping policy replaces it.
        /// </summary>
        public override IFlarePolicyRequirementHandler RequirementHandler
        {
            get
            {
                return requirementHandler;
            }
        }

         protected override void AddDefaultCapabilities()
         {
             this.AddCapability(new Capability(FlareCapabilityIdentifier.CallHistory));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.InstantMessage));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.PPMContacts));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AdhocConferences));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.Carousel));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.MergeCalls));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.MergeCallToConf));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.ModeratorControls));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.ConferenceLabel));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.MoreControls));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.ActiveTalker));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AddParticipant));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.RosterFan));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.WebCollab));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.TransferCalls));
             this.AddCapability(new Capability(FlareCapabilityIdentifier.AllowMultiIM));

             // The data is explicitly null here. The coordinator forwards each capability's Data
             // unchanged to the capability manager, so this entry carries a null payload.
             this.AddCapability(new Capability(FlareCapabilityIdentifier.DefaultContactFiltering, null));
         }
    }
}
