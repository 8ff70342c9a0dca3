/*
 * Capability collection for ad hoc outgoing CM sessions, keyed by SessionOperationalCapabilityId
 * and registered with the base under the SESSION feature; it adds nothing of its own. The
 * collection factory resolves it from the service locator for OUTGOING_CALL_CM two-party sessions.
 */
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.OperationalCapability
{
    public class IPOAdhocSessionOperationCapabilityCollection : AbstractOperationalCapabilityCollection<SessionOperationalCapabilityId>
    {
        public IPOAdhocSessionOperationCapabilityCollection(IFlareCapabilityManager capabilityManager, IConfigurationService configurationService, IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger)
            : base(capabilityManager, (int) FlareFeature.SESSION, configurationService, reflectionUtility, eventAggregator, logger)
        {
        }
    }
}
