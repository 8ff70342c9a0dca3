/*
 * Creates the capability updater for a session or conference object, using the same interface
 * tests in the same order as the collection factory. Each updater is built fresh on every call. It
 * takes the owner, the given capability collection, and the capability manager, configuration
 * service, reflection utility, event aggregator and logger resolved from the service locator at
 * that moment. An owner matching no branch ends in InvalidOperationException.
 */
using System;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.SessionService.Interfaces;
using Flare.SessionService.Service.OperationalCapability;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Galdevia.UCA.Logger;


namespace Flare.SessionService.Service.Factory
{
    /// <summary>
    /// Factory implementation of OperationalCapabilityUpdaterFactory
    /// </summary>
    public class SessionOperationalCapabilityUpdatorFactory : IOperationalCapabilityUpdaterFactory
    {
        public IOperationalCapabilityUpdater GetUpdator(Object capabilityOwner, Object capabilityEventOwner, IOperationalCapabilityCollection capabilityCollection)
        {
            // First match wins, so an object that is both a CM conference and a two-party session
            // gets the conference updater.
            if (capabilityOwner is ICMConference)
            {
                return new CMConferenceCapabilityUpdater(capabilityOwner, capabilityCollection, ServiceLocator.Current.GetInstance<IFlareCapabilityManager>(), ServiceLocator.Current.GetInstance<IConfigurationService>(), ServiceLocator.Current.GetInstance<IReflectionUtility>(), ServiceLocator.Current.GetInstance<IEventAggregator>(), ServiceLocator.Current.GetInstance<ILogger>());
            }
            else if (capabilityOwner is IBridgedSession)
            {
                return new BridgedSessionCapabilityUpdater(capabilityOwner, capabilityCollection, ServiceLocator.Current.GetInstance<IFlareCapabilityManager>(), ServiceLocator.Current.GetInstance<IConfigurationService>(), ServiceLocator.Current.GetInstance<IReflectionUtility>(), ServiceLocator.Current.GetInstance<IEventAggregator>(), ServiceLocator.Current.GetInstance<ILogger>());
            }
            else if (capabilityOwner is ITwoPartySession && (capabilityOwner as ITwoPartySession).ConcreteType == Framework.Enums.SessionType.TWO_PARTY)
            {
                return new TwoPartySessionCapabilityUpdater(capabilityOwner, capabilityCollection, ServiceLocator.Current.GetInstance<IFlareCapabilityManager>(), ServiceLocator.Current.GetInstance<IConfigurationService>(), ServiceLocator.Current.GetInstance<IReflectionUtility>(), ServiceLocator.Current.GetInstance<IEventAggregator>(), ServiceLocator.Current.GetInstance<ILogger>());
            }
            else if (capabilityOwner is IAacConference)
            {
                return new AacConferenceCapabilityUpdater(capabilityOwner, capabilityCollection, ServiceLocator.Current.GetInstance<IFlareCapabilityManager>(), ServiceLocator.Current.GetInstance<IConfigurationService>(), ServiceLocator.Current.GetInstance<IReflectionUtility>(), ServiceLocator.Current.GetInstance<IEventAggregator>(), ServiceLocator.Current.GetInstance<ILogger>());
            }
            else if (capabilityOwner is ITwoPartySession && (capabilityOwner as ITwoPartySession).ConcreteType == Framework.Enums.SessionType.OUTGOING_CALL_CM)//IPO change
            {
                // OUTGOING_CALL_CM is the session type IPOAdhocSession passes to its base, so
                // those sessions end up here.
                return new IPOAdhocSessionCapabilityUpdater(capabilityOwner, capabilityCollection, ServiceLocator.Current.GetInstance<IFlareCapabilityManager>(), ServiceLocator.Current.GetInstance<IConfigurationService>(), ServiceLocator.Current.GetInstance<IReflectionUtility>(), ServiceLocator.Current.GetInstance<IEventAggregator>(), ServiceLocator.Current.GetInstance<ILogger>());
            }

            // As in the collection factory, a null owner reaches this line and GetType throws
            // NullReferenceException instead.
            throw new InvalidOperationException(String.Format("Request for unsupported operational capability owner type={0}", capabilityOwner.GetType()));
        }
    }
}
