/*
 * Picks the capability collection for a session or conference object by testing its interfaces in
 * a fixed order and resolving the matching collection type from the service locator.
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
    /// Factory implementation of IOperationalCapabilityCollectionFactory
    /// </summary>
    public class SessionOperationalCapabilityCollectionFactory : IOperationalCapabilityCollectionFactory
    {
        public IOperationalCapabilityCollection GetCollection(Object capabilityOwner)
        {
            // Order matters: an object implementing more than one of these interfaces gets the
            // first match, so conferences are tested before bridged and two-party sessions.
            if (capabilityOwner is ICMConference)
            {
                return ServiceLocator.Current.GetInstance<CMConferenceOperationalCapabilityCollection>();
            }
            else if (capabilityOwner is IBridgedSession)
            {
                return ServiceLocator.Current.GetInstance<BridgedSessionOperationalCapabilityCollection>();
            }
            else if (capabilityOwner is ITwoPartySession && (capabilityOwner as ITwoPartySession).ConcreteType == Framework.Enums.SessionType.TWO_PARTY)
            {
                return ServiceLocator.Current.GetInstance<TwoPartySessionOperationalCapabilityCollection>();
            }
            else if (capabilityOwner is IAacConference)
            {
                return ServiceLocator.Current.GetInstance<AacConferenceOperationalCapabilityCollection>();
            }
            else if (capabilityOwner is ITwoPartySession && (capabilityOwner as ITwoPartySession).ConcreteType == Framework.Enums.SessionType.OUTGOING_CALL_CM) //IPO change
            {
                return ServiceLocator.Current.GetInstance<IPOAdhocSessionOperationCapabilityCollection>();
            }

            // A null owner fails every is test and reaches here, where GetType on null throws
            // NullReferenceException.
            throw new InvalidOperationException(String.Format("Request for unsupported operational capability owner type={0}", capabilityOwner.GetType()));
        }
    }
}
