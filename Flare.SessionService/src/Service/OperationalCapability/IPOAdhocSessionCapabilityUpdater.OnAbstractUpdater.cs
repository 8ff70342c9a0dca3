/*
 * Capability updater for ad hoc outgoing CM sessions, built on the abstract updater with the
 * SESSION feature id. Initialize only marks that a capability definition exists. Execute builds a
 * policy notifier for the owner's Spark call id and hands the definitions, notifier and capability
 * id to the base Execute.
 */
using System;
using System.Collections.Generic;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service.OperationalCapability
{
    public class IPOAdhocSessionCapabilityUpdater : AbstractOperationalCapabilityUpdater
    {
        public IPOAdhocSessionCapabilityUpdater(Object owner, IOperationalCapabilityCollection operationalCapabilityCollection, IFlareCapabilityManager capabilityManager,
            IConfigurationService configurationService, IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger)
            : base(owner, operationalCapabilityCollection, (int)FlareFeature.SESSION, capabilityManager, configurationService, reflectionUtility, eventAggregator, logger)
        {
        }

        internal override void Initialize()
        {
            HasCapabilityDefinition = true;
        }

        public override bool Execute(IEnumerable<SharedPolicyDefinition> capabilityDefinitions)
        {
            //Notifier wants to broadcast an update.  Create the appropriate event args
            //object it's expecting to send.

            FlareSession flareSession = (FlareSession)this.Owner;

            // Relies on Owner being a FlareSession, or the cast before it throws
            // InvalidCastException.
            OutgoingCallCMSessionPolicyNotifier notifier = new OutgoingCallCMSessionPolicyNotifier(flareSession.SparkCallID);

            // The id is IPOAdhocSession only when the owner's ConcreteType is OUTGOING_CALL_CM;
            // any other owner gets the value 0 cast to the enum.
            SessionOperationalCapabilityId capabilityId = (SessionOperationalCapabilityId)(flareSession.ConcreteType == Framework.Enums.SessionType.OUTGOING_CALL_CM ? SessionOperationalCapabilityId.IPOAdhocSession : 0);

            return base.Execute(capabilityDefinitions, notifier, capabilityId);
        }
    }
}
