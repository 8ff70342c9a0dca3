/*
 * Keeps a two-party call's capabilities in step with the session's CallState, IsHeld,
 * Participants, AllowStartWebCollab and CanParticipateInMergeAllSessions. It also follows two
 * application-wide events: the UserEnableVideo setting and changes in the available line count.
 * The constructor validates properties by reflection, hooks PropertyChanged and applies the
 * current values, then subscribes to both events. It keeps the subscription tokens so the Ended
 * state can unsubscribe. StartNewCall is recomputed from line count, call state and participant
 * count whenever any of the three changes. Many results also depend on
 * ApplicationCapabilityManager permissions and on configuration, not just on session state.
 */
namespace Flare.SessionService.Service.OperationalCapability
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using Flare.ConfigurationService.Interfaces;
    using Flare.Framework.Base;
    using Flare.Framework.Enums;
    using Flare.Framework.Events;
    using Flare.Framework.Interfaces;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Galdevia.UCA.Logger;
    using global::FlarePolicy;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.ServiceLocation;
    using Flare.Framework.CustomEventArgs;
    using SparkManager;

    public class TwoPartySessionCapabilityUpdater : GeneralOperationalCapabilityUpdater
    {
        #region Members

        private const string CallStatePropertyName = "CallState";

        private const string IsHeldPropertyName = "IsHeld";

        private const string ParticipantsPropertyName = "Participants";
        private const string AllowStartWebCollabName = "AllowStartWebCollab";
        private const string CanParticipateInMergeAllSessionsName = "CanParticipateInMergeAllSessions";
        /// <summary>
        /// Field initializers run before the constructor body, so the proxy manager is already
        /// resolved when Init reaches UpdateAllCapabilities.
        /// </summary>
        private readonly ISessionProxyManager proxyManager = ServiceLocator.Current.GetInstance<ISessionProxyManager>();
        /// <summary>
        /// Both tokens are kept only so EndedStateHandler can unsubscribe.
        /// </summary>
        private SubscriptionToken videoSettingsChangeHandlerToken;
        private SubscriptionToken linesAvailableChangeHandlerToken;

        #endregion

        #region constructor

        public TwoPartySessionCapabilityUpdater(
            object capabilityOwner,
            IOperationalCapabilityCollection capabilities,
            IFlareCapabilityManager flareCapabilityManager, IConfigurationService configService, IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger)
            : base(capabilityOwner, capabilities, flareCapabilityManager, configService, reflectionUtility, eventAggregator, logger)
        {
            // Init runs before the event subscriptions exist, but it has already applied the
            // current state directly.
            Init(typeof(TwoPartySession));
            // Only settings keyed UserEnableVideo reach the handler, which runs on the publisher's
            // thread. Passing false asks Prism to hold the subscriber by a weak reference.
            videoSettingsChangeHandlerToken = PrismEventAggregator.GetEvent<SettingsChangeEvent>().
                                                Subscribe(VideoSettingsChangeHandler, ThreadOption.PublisherThread,
                                                          false,
                                                          (x) => x.Key == "UserEnableVideo");
            // Only LinesAvailableChange events are delivered; all other session service events are
            // filtered out.
            linesAvailableChangeHandlerToken = PrismEventAggregator.GetEvent<SessionServiceChangeEvent>().
                                               Subscribe(LinesAvailableChangeHandler, ThreadOption.PublisherThread,
                                                         false, (x) => x.Type == SessionServiceEventType.LinesAvailableChange);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize the property change handlers
        /// </summary>
        /// <param name="capabilityOwnerType">Type of the capability owner.</param>
        private void Init(Type capabilityOwnerType)
        {
            // CanParticipateInMergeAllSessions is not among the names checked here, although its
            // changes are still handled.
            if (!this.PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, CallStatePropertyName) || !this.PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsHeldPropertyName) || !this.PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, ParticipantsPropertyName) 
                || !this.PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, AllowStartWebCollabName))
            {
                this.Logger.Write(TraceEventType.Error, "One or more dependent properties from TwoPartySession class no longer exist");
                throw new InvalidOperationException("One or more dependent properties from TwoPartySession class no longer exist");
            }

            // The owner must implement ITwoPartySession, or this cast throws.
            ITwoPartySession twoPartySession = (ITwoPartySession)this.CapabilityOwner;

            twoPartySession.PropertyChanged += new PropertyChangedEventHandler(this.CapabilityOwnerPropertyChangedHandler);

            this.UpdateAllCapabilities();
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// AllowStartWebCollab and the merge capability are not refreshed here; they change only
        /// when their property events arrive.
        /// </summary>
        protected override void UpdateAllCapabilities()
        {
            ITwoPartySession twoPartySession = (ITwoPartySession)this.CapabilityOwner;
            // Hold is applied before call state; an Active state leaves AddParticipant, PutOnHold
            // and collaboration off while held.
            this.OnHoldSessionStateHandler(twoPartySession.IsHeld);
            this.CallStateChangedHandler(twoPartySession.CallState);
            // The handler ignores its argument and reads the owner directly, so Participants must
            // be non-null.
            this.ParticipantsChangedHandler(twoPartySession.Participants);

            UpdateAllowStartCapability(proxyManager.GetAvailableLineCount(), twoPartySession.CallState, twoPartySession.Participants.Count);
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
            return (
                       CallStatePropertyName == propertyName ||
                       IsHeldPropertyName == propertyName || ParticipantsPropertyName == propertyName || AllowStartWebCollabName == propertyName ||
                       CanParticipateInMergeAllSessionsName == propertyName);
        }

        /// <summary>
        /// Provisions the property changed handler.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected override void ProvisionPropertyChangedHandler(String propertyName)
        {
            // An existing mapping is kept, so repeated provisioning of the same name has no
            // effect.
            if (this.CapabilityOwnerPropertyChangeHandlers.ContainsKey(propertyName))
            {
                return;
            }

            switch (propertyName)
            {
                case CallStatePropertyName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.CallStateChangedHandler;
                    break;
                case IsHeldPropertyName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.OnHoldSessionStateHandler;
                    break;
                case ParticipantsPropertyName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.ParticipantsChangedHandler;
                    break;
                case AllowStartWebCollabName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.AllowStartWebCollabChangeHandler;
                    break;
                case CanParticipateInMergeAllSessionsName:
                    this.CapabilityOwnerPropertyChangeHandlers[propertyName] = this.UpdateMergingCapability;
                    break;
            }
        }

        #endregion

        #region Callstate handlers

        /// <summary>
        /// Initialized, Active, Ringing, Delivered and Ended are handled. Any other state leaves
        /// the capabilities unchanged.
        /// </summary>
        private void CallStateChangedHandler(object propertyValue)
        {
            SessionState state = (SessionState)propertyValue;

            switch (state)
            {
                case SessionState.Initialized:
                    this.InitCallStateHandler();
                    break;

                case SessionState.Active:
                    this.ActiveCallStateHandler();
                    break;
                // Ringing and Delivered share one handler, which only turns StartNewCall off.
                case SessionState.Ringing:
                case SessionState.Delivered:
                    this.RingingCallStateHandler();
                    break;
                
                // Ended only removes the event subscriptions. Every capability keeps its last
                // value.
                case SessionState.Ended:
                    this.EndedStateHandler();
                    break;
            }
        }
        #endregion

        #region Misc Handlers
        private void OnHoldSessionStateHandler(object propertyValue)
        {
            bool isOnHold = (bool)propertyValue;
            // Holding also turns Collaboration off. Releasing hold turns AddParticipant and
            // PutOnHold back on regardless of call state, but recomputes Collaboration instead of
            // switching it on.
            if (isOnHold)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.Collaboration, false);
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AddParticipant, false);
                this.UpdateIsEnabled(FlareCapabilityIdentifier.PutOnHold, false);
            }
            else
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AddParticipant, true);
                this.UpdateIsEnabled(FlareCapabilityIdentifier.PutOnHold, true);
                // UpdateAllowCollab reads IsHeld from the owner rather than from propertyValue, so
                // it only enables Collaboration once the owner reports that it is not held.
                this.UpdateAllowCollab();
            }
        }


        private void ParticipantsChangedHandler(object propertyValue)
        {
            // This handler casts to IFlareSession, so the owner must implement that interface as
            // well as ITwoPartySession.
            IFlareSession session = (IFlareSession)this.CapabilityOwner;

            UpdateAllowStartCapability(proxyManager.GetAvailableLineCount(), session.CallState, session.Participants.Count);
        }


        private void AllowStartWebCollabChangeHandler(object propertyValue)
        {
            // StartWebCollab mirrors the property's new value, which must be a boxed bool.
            this.UpdateIsEnabled(FlareCapabilityIdentifier.StartWebCollab, (bool)propertyValue);
        }

        #endregion

        #region Call State Handlers
        private void InitCallStateHandler()
        {
            // At Initialized, DropVideo follows the configured video setting.
            this.UpdateIsEnabled(FlareCapabilityIdentifier.DropVideo, configService.IsVideoEnabled);
        }

        private void ActiveCallStateHandler()
        {
            bool isOnHold = ((ITwoPartySession)this.CapabilityOwner).IsHeld;
            this.UpdateIsEnabled(FlareCapabilityIdentifier.Transfer, true);
            this.UpdateIsEnabled(FlareCapabilityIdentifier.AddParticipant, !isOnHold);
            this.UpdateIsEnabled(FlareCapabilityIdentifier.PutOnHold, !isOnHold);
            this.UpdateIsEnabled(FlareCapabilityIdentifier.DtmfDigits, true);
            this.UpdateIsEnabled(FlareCapabilityIdentifier.StartNewCall, false);
            this.UpdateIsEnabled(FlareCapabilityIdentifier.DropVideo, configService.IsVideoEnabled);
            // The checks cascade from the widest permission down. With StartVideoShare, video and
            // audio share are both on; with only RequestAddAudioShare, just audio share is on;
            // with neither, both are off and Collaboration is left untouched.
            if (ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.StartVideoShare))
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.VideoShare, true);
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AudioShare, true);
                this.UpdateAllowCollab();
            }
            else if (ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.RequestAddAudioShare))
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.VideoShare, false);
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AudioShare, true);
                this.UpdateAllowCollab();
            }
            else
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.VideoShare, false);
                this.UpdateIsEnabled(FlareCapabilityIdentifier.AudioShare, false);
            }


            // CallRecord follows the CanDialOut permission.
            if (ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.CanDialOut))
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.CallRecord, true);
            }
            else
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.CallRecord, false);
            }
            // SwitchLayout follows the ShowVideoAll permission.
            if (ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.ShowVideoAll))
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.SwitchLayout, true);
            }
            else
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.SwitchLayout, false);
            }
        }

        private void RingingCallStateHandler()
        {
            this.UpdateIsEnabled(FlareCapabilityIdentifier.StartNewCall, false);
        }

        private void EndedStateHandler()
        {
            this.PrismEventAggregator.GetEvent<SettingsChangeEvent>().Unsubscribe(this.videoSettingsChangeHandlerToken);
            this.PrismEventAggregator.GetEvent<SessionServiceChangeEvent>().Unsubscribe(this.linesAvailableChangeHandlerToken);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// StartNewCall is enabled only when lines are available, the session is still Initialized
        /// and it has at least one participant. For example, 2 lines, Initialized and 0
        /// participants gives false, while 1 line, Initialized and 1 participant gives true.
        /// </summary>
        private void UpdateAllowStartCapability(int availableLinesCount, SessionState sessionState, int participantCount)
        {
            if (availableLinesCount <= 0)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.StartNewCall, false); 
                return;
            }
            if (SessionState.Initialized != sessionState)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.StartNewCall, false); 
                return;
            }
            if (participantCount <= 0)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.StartNewCall, false); 
                return;
            }
            this.UpdateIsEnabled(FlareCapabilityIdentifier.StartNewCall, true); 
        }

        private void UpdateAllowCollab()
        {
            // Collaboration needs both WebCollab and StartVideoShare, and a call that is not held.
            if (this.ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.WebCollab) && this.ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.StartVideoShare)
                && !((ITwoPartySession)this.CapabilityOwner).IsHeld)
            {
                this.UpdateIsEnabled(FlareCapabilityIdentifier.Collaboration, true);
                return;
            }
            // Any failed condition, including the call being held, turns Collaboration off.
            this.UpdateIsEnabled(FlareCapabilityIdentifier.Collaboration, false);
        }


        private void UpdateMergingCapability(object propertyValue)
        {
            // If conferencing is off in configuration or RequestAddAudioShare is not allowed, the
            // method returns and MergingSession keeps its previous value, which starts as false.
            if (!this.configService.OnexPServerClientConfig.IsConferenceEnabled) return;
            if (!this.ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.RequestAddAudioShare)) return;
             bool canMergeSession = (bool)propertyValue;
             if (canMergeSession)
             {
                 this.UpdateIsEnabled(FlareCapabilityIdentifier.MergingSession, true);
                 return;
             }
             this.UpdateIsEnabled(FlareCapabilityIdentifier.MergingSession, false);            
        }

        private void VideoSettingsChangeHandler(SettingsChangeInfo eventMsg)
        {
            // Data must be a Value, or this cast throws.
            Value val = (Value)eventMsg.Data;
            bool isVideoEnabled = val.boolValue;
            this.UpdateIsEnabled(FlareCapabilityIdentifier.DropVideo, isVideoEnabled);
        }

        private void LinesAvailableChangeHandler(SessionServiceChangeInfo eventMsg)
        {
            IFlareSession session = (IFlareSession)this.CapabilityOwner;
            // The line count comes from the event data, which must be a boxed int, rather than
            // from the proxy manager.
            UpdateAllowStartCapability((int)eventMsg.Data, session.CallState, session.Participants.Count);
        }
        #endregion
    }
}
