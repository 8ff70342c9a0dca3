/*
 * Keeps the transfer, switch-to and related capabilities of a bridged session in step with the
 * session's call state, hold flag and line-in-use flag. The constructor checks by reflection that
 * the owner type has CallState and IsHeld, hooks the owner's PropertyChanged notifications and
 * evaluates every rule once. Later changes reach per-property handlers registered by name in a
 * handler table; each takes the changed value from the notification and reads the other inputs
 * from the session.
 */
using System;
using System.Diagnostics;
using Galdevia.UCA.Logger;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Base;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;

namespace Flare.SessionService.Service.OperationalCapability
{
    public class BridgedSessionCapabilityUpdater : GeneralOperationalCapabilityUpdater
    {
        /// <summary>
        /// Owner property names compared against change notifications; only CallState and IsHeld
        /// are also checked by reflection in Init.
        /// </summary>
        private const string CallStatePropertyName = "CallState";
        private const string IsInLineInUseStateName = "IsInLineInUseState";
        private const string IsHeldPropertyName = "IsHeld";

        public BridgedSessionCapabilityUpdater(object capabilityOwner, IOperationalCapabilityCollection capabilities, IFlareCapabilityManager flareCapabilityManager,
            IConfigurationService configService, IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger) :
            base(capabilityOwner, capabilities, flareCapabilityManager, configService, reflectionUtility, eventAggregator, logger)
        {
            // The type is used only for the reflection check; the owner object itself must
            // implement IBridgedSession for the casts below.
            Init(typeof (BridgedSession));
        }

        /// <summary>
        /// Logs and throws InvalidOperationException when either checked property is missing;
        /// IsInLineInUseState is not checked, though UpdateAllCapabilities reads it.
        /// </summary>
        private void Init(Type capabilityOwnerType)
        {
            if (!PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, CallStatePropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsHeldPropertyName))
            {
                Logger.Write(TraceEventType.Error, "One or more of dependent properties from AacConference class no longer exist.");
                throw new InvalidOperationException("One or more of dependent properties from AacConference class no longer exist.");
            }

            // The handler is attached before UpdateAllCapabilities runs, so notifications after
            // the initial pass are handled.
            IBridgedSession session = (IBridgedSession)CapabilityOwner;
            session.PropertyChanged += CapabilityOwnerPropertyChangedHandler;

            UpdateAllCapabilities();
        }


        protected override void UpdateAllCapabilities()
        {
            IBridgedSession session = (IBridgedSession)CapabilityOwner;
            // The call state is handled first and the line-in-use flag last, so transfer ends up
            // following the line-in-use handler, which applies the active-state rule too.
            CallStateChangedHandler(session.CallState);
            OnHoldSessionStateHandler(session.IsHeld);
            IsInLineInUseStateHandler(session.IsInLineInUseState);
        }

        /// <summary>
        /// Names the three owner properties whose changes trigger an update.
        /// </summary>
        protected override bool IsUpdatorDependentOnProperty(string propertyName)
        {
            return CallStatePropertyName == propertyName || IsInLineInUseStateName == propertyName || IsHeldPropertyName == propertyName;
        }

        /// <summary>
        /// Adds a handler on first request and leaves an existing entry untouched; names not in the
        /// switch get no entry.
        /// </summary>
        protected override void ProvisionPropertyChangedHandler(string propertyName)
        {
            if (CapabilityOwnerPropertyChangeHandlers.ContainsKey(propertyName))
            {
                return;
            }

            switch (propertyName)
            {
                case CallStatePropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = CallStateChangedHandler;
                    break;
                case IsHeldPropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = OnHoldSessionStateHandler;
                    break;
                case IsInLineInUseStateName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = IsInLineInUseStateHandler;
                    break;
            }
        }

        /// <summary>
        /// Only Active triggers updates; every other state, Ended included, leaves the capabilities
        /// as they were.
        /// </summary>
        private void CallStateChangedHandler(object propertyValue)
        {
            SessionState sessionState = (SessionState)propertyValue;
            switch (sessionState)
            {
                case SessionState.Active:
                    ActiveCallStateHandler();
                    break;
            }
        }

        /// <summary>
        /// Enables exit, participants and add-participant and disables reject. Transfer and video
        /// control move together: both are enabled only when policy allows CallTransfer and the
        /// line is not in use, and both are disabled otherwise.
        /// </summary>
        private void ActiveCallStateHandler()
        {
            IBridgedSession session = (IBridgedSession)CapabilityOwner;
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceExit, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceParticipants, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAddParticipant, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, false);

            if ((true == ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.CallTransfer)) && (true != session.IsInLineInUseState))
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceTransferCall,true);
                UpdateIsEnabled(FlareCapabilityIdentifier.VideoControl, true);   
            }
            else
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceTransferCall, false);
                UpdateIsEnabled(FlareCapabilityIdentifier.VideoControl, false); 
            }

        }

        /// <summary>
        /// Switch-to is enabled only when the session is not held and its line is in use; for
        /// example IsHeld false with IsInLineInUseState true enables it, and holding the call then
        /// disables it.
        /// </summary>
        private void OnHoldSessionStateHandler(object propertyValue)
        {
            bool isHeld = (bool)propertyValue;
            IBridgedSession session = (IBridgedSession)CapabilityOwner;
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceSwitchTo, (!isHeld && session.IsInLineInUseState));
        }

        /// <summary>
        /// A line going into use disables transfer in any call state, while VideoControl changes
        /// only through ActiveCallStateHandler.
        /// </summary>
        private void IsInLineInUseStateHandler(object propertyValue)
        {
            bool isInLineInUseState = (bool)propertyValue;
            IBridgedSession session = (IBridgedSession) CapabilityOwner;
            // Like the active-state rule, this checks the application's transfer
            // permission and the call state.
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceTransferCall,
                (true == ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.CallTransfer)) &&
                (session.CallState == SessionState.Active) && !isInLineInUseState);
            // Same switch-to rule as OnHoldSessionStateHandler, with the line-in-use value from
            // the notification and the hold flag from the session.
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceSwitchTo, (isInLineInUseState && !session.IsHeld));

        }

    }
}
