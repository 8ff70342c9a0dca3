/*
 * Keeps a conference's operational capabilities (DropParticipant, AddParticipant, DtmfDigits and
 * DropVideo) in step with its CallState, IsHeld and IsVideo properties. The constructor checks by
 * reflection that the conference class has the needed properties, subscribes to the owner's
 * PropertyChanged, and applies every current value once. The two overrides report which property
 * names matter and map each name to its handler for the inherited change handling. Hold and call
 * state both write AddParticipant, so whichever handler runs last decides its value.
 */
namespace Flare.SessionService.Service.OperationalCapability
{
    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.Base;
    using Flare.Framework.Events;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Galdevia.UCA.Logger;
    using global::FlarePolicy;
    using Microsoft.Practices.Prism.Events;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;

    public class CMConferenceCapabilityUpdater : GeneralOperationalCapabilityUpdater
    {
        #region Members

        /// <summary>
        /// These strings must match the owner's property names exactly. Renaming a property breaks
        /// the lookup, and Init throws if CallState or IsHeld is missing.
        /// </summary>
        private const string CallStatePropertyName = "CallState";

        private const string IsHeldPropertyName = "IsHeld";
        private const string IsVideoPropertyName = "IsVideo";

        #endregion

        #region constructor

        public CMConferenceCapabilityUpdater(
            object capabilityOwner,
            IOperationalCapabilityCollection capabilities,
            IFlareCapabilityManager flareCapabilityManager, IConfigurationService configService, IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger)
            : base(capabilityOwner, capabilities, flareCapabilityManager, configService, reflectionUtility, eventAggregator, logger)
        {
            // The check runs against the concrete CMConference type, but Init then casts the owner
            // to ICMConference, so the owner must implement that interface.
            Init(typeof(Service.CMConference));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize the property change handlers
        /// </summary>
        /// <param name="capabilityOwnerType">Type of the capability owner.</param>
        private void Init(Type capabilityOwnerType)
        {
            // The error is logged and then thrown as InvalidOperationException, so construction
            // fails rather than leaving the updater half wired.
            if (!this.PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, CallStatePropertyName) || !this.PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsHeldPropertyName))
            {
                this.Logger.Write(TraceEventType.Error, "One or more dependent properties from CMConference class no longer exist");
                throw new InvalidOperationException("One or more dependent properties from CMConference class no longer exist");
            }

            ICMConference conf = (ICMConference)this.CapabilityOwner;

            conf.PropertyChanged += new PropertyChangedEventHandler(this.CapabilityOwnerPropertyChangedHandler);

            // This runs after the handler is hooked, so the capabilities match the owner's state
            // before any change event arrives.
            this.UpdateAllCapabilities();
        }

        #endregion

        #region Overriden Methods

        protected override void UpdateAllCapabilities()
        {
            ICMConference conf = (ICMConference)this.CapabilityOwner;
            // Hold is applied before call state; an Active state leaves AddParticipant off while
            // the conference is held.
            this.OnHoldSessionStateHandler(conf.IsHeld);
            this.CallStateChangedHandler(conf.CallState);
            // DropVideo follows IsVideo alone and does not depend on call state or hold.
            this.OnIsVideoStateHandler(conf.IsVideo);
        }

        /// <summary>
        /// Determines whether the updater depends on a particular given property or not.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if [is updater dependent on property] [the specified property name]; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsUpdatorDependentOnProperty(string propertyName)
        {
            return CallStatePropertyName == propertyName || IsHeldPropertyName == propertyName || IsVideoPropertyName == propertyName;
        }

        /// <summary>
        /// Provisions the property changed handler.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected override void ProvisionPropertyChangedHandler(String propertyName)
        {
            // A name that is already mapped is left alone, so the first handler registered for it
            // stays and repeated calls have no effect.
            if (this.CapabilityOwnerPropertyChangeHandlers.ContainsKey(propertyName))
            {
                return;
            }

            // Names other than the three constants get no handler.
            switch (propertyName)
            {
                case CallStatePropertyName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.CallStateChangedHandler;
                    break;
                case IsHeldPropertyName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.OnHoldSessionStateHandler;
                    break;
                case IsVideoPropertyName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.OnIsVideoStateHandler;
                    break;
            }
        }

        #endregion

        #region Callstate handlers

        /// <summary>
        /// Only Active does anything here. Any other state leaves the capabilities as they were, so
        /// leaving Active does not turn DropParticipant or DtmfDigits off again.
        /// </summary>
        private void CallStateChangedHandler(object propertyValue)
        {
            // The value is unboxed, so a value that is not a SessionState throws
            // InvalidCastException.
            SessionState state = (SessionState)propertyValue;

            switch (state)
            {
                case SessionState.Active:
                    this.ActiveCallStateHandler();
                    break;

            }
        }

        private void ActiveCallStateHandler()
        {
            this.UpdateIsEnabled(FlareCapabilityIdentifier.DropParticipant, true);
            // IsHeld is read from the owner at call time. For example, an Active conference that
            // is held gets AddParticipant false.
            this.UpdateIsEnabled(FlareCapabilityIdentifier.AddParticipant, !((ICMConference)this.CapabilityOwner).IsHeld);
            this.UpdateIsEnabled(FlareCapabilityIdentifier.DtmfDigits, true);
        }

        #endregion

        #region Misc Handlers
        private void OnHoldSessionStateHandler(object propertyValue)
        {
            bool isOnHold = (bool)propertyValue;

            // Releasing hold turns AddParticipant on whatever the call state is, even when the
            // conference is not Active.
            if (isOnHold)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AddParticipant, false);
            }
            else
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AddParticipant, true);                
            }
        }

        private void OnIsVideoStateHandler(object propertyValue)
        {
            bool isVideo = (bool)propertyValue;

            // DropVideo simply mirrors IsVideo: true enables it and false disables it.
            if (isVideo)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.DropVideo, true);
            }
            else
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.DropVideo, false);
            }
        }

        #endregion


    }
}
