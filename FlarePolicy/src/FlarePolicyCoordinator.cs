/*
 * Holds the known policies keyed by identifier and switches the current one whenever a
 * FlarePolicyChangedEvent arrives on the UI thread. A switch marks the new policy active and calls
 * Initialize on the IServiceManager registered under the policy class's full name. It then pushes
 * each capability into the concrete FlareCapabilityManager, activates the requirement handler if
 * there is one, and calls Run. The outgoing policy is deactivated, its service manager Reset and
 * its capabilities removed only when it shares a capability with the incoming one. A policy must
 * be registered before any event names it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Client.Library;
using DalteRix.Client.Library.Events;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Microsoft.Practices.ServiceLocation;

namespace FlarePolicy
{
    public class FlarePolicyCoordinator
    {
        IFlarePolicy currentFlarePolicy;
        /// <summary>
        /// Keyed by PolicyIdentifier. The first policy added for an identifier is kept and later
        /// ones with the same identifier are ignored.
        /// </summary>
        Dictionary<string, IFlarePolicy> flarePolicies = new Dictionary<string, IFlarePolicy>();
        IFlarePolicyRouter flarePolicyRouter;
        
        IEventAggregator eventAggregator;
        /// <summary>
        /// Resolved from the service locator when the coordinator is constructed. Every service
        /// manager and capability manager lookup goes through this container.
        /// </summary>
        IUnityContainer container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        SubscriptionToken policyChangedToken;
        
        public IFlarePolicyRouter FlarePolicyRouter
        {
            get { return flarePolicyRouter; }
            set { flarePolicyRouter = value; }
        }
        public IFlarePolicy CurrentFlarePolicy
        {
            get { return currentFlarePolicy; }
        }

        public FlarePolicyCoordinator(IEventAggregator eventAggregator, IFlarePolicy[] flarePolicies ,IFlarePolicyRouter flarePolicyRouter)
        {
            this.flarePolicyRouter = flarePolicyRouter;
            this.eventAggregator = eventAggregator;
            SubscribeToEvents();
            AddFlarePolicies(flarePolicies);
        }

        private void SubscribeToEvents()
        {
            // Prism's Subscribe with this overload keeps only a weak reference to the handler by
            // default. The coordinator therefore receives events only while something else, here
            // PolicyModule's field, holds it.
            policyChangedToken = eventAggregator.GetEvent<FlarePolicyChangedEvent>().Subscribe(new Action<FlarePolicyInfo>(OnFlarePolicyChanged), ThreadOption.UIThread);
         
        }

        public void AddFlarePolicies(IFlarePolicy[] flarePolicies)
        {
            foreach(IFlarePolicy flarePolicy in flarePolicies)
            {
                AddFlarePolicy(flarePolicy);
            }

         
        }

        private void AddFlarePolicy(IFlarePolicy policy)
        {
            // A duplicate identifier is skipped silently. A null identifier would make Dictionary
            // throw ArgumentNullException.
            if (!flarePolicies.ContainsKey(policy.PolicyIdentifier))
            {
                flarePolicies.Add(policy.PolicyIdentifier, policy);
            }
        }
         
       


        private void OnFlarePolicyChanged(FlarePolicyInfo info)
        {

            // Trace of SetDefaultPolicy: the "BaseFlarePolicy" event arrives with no current
            // policy and takes the else branch. The following "AuraPolicy" event has Base as
            // current with a different name, so it takes this branch.
            if (currentFlarePolicy != null && currentFlarePolicy.PolicyIdentifier != info.PolicyName)
            {
                // The indexer throws KeyNotFoundException if the event names a policy that was
                // never added.
                IFlarePolicy newPolicy = flarePolicies[info.PolicyName];
                bool foundCapabilityFromCurrent = false;
                
                // Whether two capabilities count as the same depends on Capability's equality,
                // because the overlap test uses Contains. One match is enough to trigger the
                // teardown.
                foreach (Capability capability in currentFlarePolicy.Capabilities)
                {
                    if (newPolicy.Capabilities.Contains(capability))
                    {
                        foundCapabilityFromCurrent = true;
                        break;
                    }
                }
                //Pass current first to clear out old capabilities in the flare capability manager
                if (foundCapabilityFromCurrent)
                {
                    // The reset must happen before SetCurrentFlarePolicy reassigns the field. Both
                    // calls work on the outgoing policy, and after the reassignment they would hit
                    // the incoming one.
                    ResetCurrentFlarePolicy();
                    ResetCapabilitiesInCapabilityManager(currentFlarePolicy);
               }
                
                // The order is: mark active, Initialize the service manager, add the capabilities,
                // activate the handler, then Run. Run therefore sees the capabilities and handler
                // already in place.
                SetCurrentFlarePolicy(newPolicy);
                InitializeServiceManagerForCurrentFlarePolicy();
                SendCapabilitiesToCapabilityManager(newPolicy);
                ActivateRequirementsHandlerForCurrentFlarePolicy();
                RunServiceManagerForCurrentFlarePolicy();

            }
            else
            {
                // This branch runs when nothing is current yet or when the current policy is named
                // again. In the second case the same policy is initialized and its capabilities
                // re-added without any Reset.
                IFlarePolicy newPolicy = flarePolicies[info.PolicyName];
                SetCurrentFlarePolicy(newPolicy);
                InitializeServiceManagerForCurrentFlarePolicy();
                SendCapabilitiesToCapabilityManager(newPolicy);
                ActivateRequirementsHandlerForCurrentFlarePolicy();
                RunServiceManagerForCurrentFlarePolicy();
            }

            
        }

        

        /// <summary>
        /// The cast to FlareCapabilityManager is needed because AddCapability is not on the
        /// interface. If the container maps IFlareCapabilityManager to another type, this throws
        /// InvalidCastException.
        /// </summary>
        private void SendCapabilitiesToCapabilityManager(IFlarePolicy policy)
        {
            IFlareCapabilityManager  flareCapabilityManager = container.Resolve<IFlareCapabilityManager>();
            FlareCapabilityManager capManagerConcreteType = (FlareCapabilityManager)flareCapabilityManager;
            foreach (Capability cap in policy.Capabilities)
            {
                capManagerConcreteType.AddCapability(cap.CapabilityId, cap.Data);
            }

        }


        /// <summary>
        /// Removes by identifier only, so it clears every capability id the given policy lists,
        /// whatever data they carry.
        /// </summary>
        private void ResetCapabilitiesInCapabilityManager(IFlarePolicy policy)
        {
            IFlareCapabilityManager flareCapabilityManager = container.Resolve<IFlareCapabilityManager>();
            FlareCapabilityManager capManagerConcreteType = (FlareCapabilityManager)flareCapabilityManager;
            foreach (Capability cap in policy.Capabilities)
            {
                capManagerConcreteType.RemoveCapability(cap.CapabilityId);
            }

        }
       
        /// <summary>
        /// Does nothing when no policy is current.
        /// </summary>
        private void ResetCurrentFlarePolicy()
        {
            if (currentFlarePolicy != null)
            {
                currentFlarePolicy.IsActive = false;
                // RequirementHandler exists only on the FlarePolicy base class. A policy
                // implementing just IFlarePolicy would throw InvalidCastException here.
                if (((FlarePolicy)currentFlarePolicy).RequirementHandler != null)
                {
                    ((FlarePolicy)currentFlarePolicy).RequirementHandler.DeActivateHandler();
                }
                
                ResetServiceManagerForCurrentFlarePolicy();
            }

        }

        private void ResetServiceManagerForCurrentFlarePolicy()
        {
            if (currentFlarePolicy != null)
            {
                // Looks up the service manager by the runtime class's full name, matching
                // PolicyModule's registrations. Container-controlled lifetime means Initialize,
                // Run and Reset all reach the same instance.
                IServiceManager currentServiceManager = container
                                                .Resolve<IServiceManager>(currentFlarePolicy.GetType().FullName);

                currentServiceManager.Reset();
            }

        }
        /// <summary>
        /// Does no null check. A null policy would throw NullReferenceException when IsActive is
        /// set.
        /// </summary>
        private void SetCurrentFlarePolicy(IFlarePolicy policy)
        {
            currentFlarePolicy = policy;
            currentFlarePolicy.IsActive = true;
           
        }

        private void InitializeServiceManagerForCurrentFlarePolicy()
        {
            if (currentFlarePolicy != null)
            {
                IServiceManager currentServiceManager = container
                                                .Resolve<IServiceManager>(currentFlarePolicy.GetType().FullName);
                
                currentServiceManager.Initialize();
            }

        }

        private void RunServiceManagerForCurrentFlarePolicy()
        {
            if (currentFlarePolicy != null)
            {
                IServiceManager currentServiceManager = container.Resolve<IServiceManager>(currentFlarePolicy.GetType().FullName);

                currentServiceManager.Run();
            }
        }

        private void ActivateRequirementsHandlerForCurrentFlarePolicy()
        {
            if (currentFlarePolicy != null )
            {
                if (((FlarePolicy)currentFlarePolicy).RequirementHandler != null)
                {
                    ((FlarePolicy)currentFlarePolicy).RequirementHandler.ActivateHandler();
                }
            }
        }

           
    }
    
}
