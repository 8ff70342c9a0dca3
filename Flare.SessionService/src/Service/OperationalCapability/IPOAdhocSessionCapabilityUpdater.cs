/*
 * Keeps the operational capabilities of an ad hoc outgoing CM session in step with the session's
 * call state, line availability, video setting and merge eligibility. The constructor first checks
 * by reflection that TwoPartySession still has the properties it depends on, hooks the owner's
 * PropertyChanged, and refreshes all capabilities. It then subscribes to video-setting and
 * line-count events. The two overrides name the properties this class follows and map CallState
 * and CanParticipateInMergeAllSessions to their handlers. An Ended call state drops both event
 * subscriptions.
 */
using System;
using System.Diagnostics;
using Galdevia.UCA.Logger;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Base;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using SparkManager;

namespace Flare.SessionService.Service.OperationalCapability
{
    /// <summary>
    /// Inherited from GeneralOperationalCapabilityUpdater
    /// </summary>
    public class IPOAdhocSessionCapabilityUpdater : GeneralOperationalCapabilityUpdater
    {
        /// <summary>
        /// Names checked by reflection in Init and matched against property-change notifications;
        /// they must match the property names on the session classes.
        /// </summary>
        private const string CallStatePropertyName = "CallState";
        private const string IsHeldPropertyName = "IsHeld";
        private const string CanParticipateInMergeAllSessionsName = "CanParticipateInMergeAllSessions";

        #region private members

        /// <summary>
        /// Kept so EndedStateHandler can unsubscribe the two aggregator subscriptions.
        /// </summary>
        private SubscriptionToken videoSettingsChangeHandlerToken;
        private SubscriptionToken linesAvailableChangeHandlerToken;

        #endregion private members

        public IPOAdhocSessionCapabilityUpdater(object capabilityOwner, IOperationalCapabilityCollection capabilities, 
                                                global::FlarePolicy.IFlareCapabilityManager flareCapabilityManager, IConfigurationService configService,
                                                IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger)
            : base(capabilityOwner, capabilities, flareCapabilityManager, configService, reflectionUtility, eventAggregator, logger)
        {
            // Runs before the subscriptions below, so the initial capability refresh happens
            // without the video and line-count handlers attached.
            Init(typeof(TwoPartySession));

            // The filters pass only the UserEnableVideo setting and line-count changes; handlers
            // run on the publisher's thread, and the false argument means Prism does not keep a
            // strong reference to this subscriber.
            videoSettingsChangeHandlerToken = PrismEventAggregator.GetEvent<SettingsChangeEvent>().Subscribe(VideoSettingsChangeHandler, ThreadOption.PublisherThread, false,
                                                                    x => x.Key == "UserEnableVideo");
            linesAvailableChangeHandlerToken = PrismEventAggregator.GetEvent<SessionServiceChangeEvent>().Subscribe(LinesAvailableChangeHandler, ThreadOption.PublisherThread, false,
                                                                    x => x.Type == SessionServiceEventType.LinesAvailableCountChanged);
        }

        /// <summary>
        /// This class cares about the "CallState" and "CanParticipateInMergeAllSessions" properties.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected override bool IsUpdatorDependentOnProperty(string propertyName)
        {
            // IsHeld is checked to exist in Init but is not followed here.
            return (propertyName == CallStatePropertyName || propertyName == CanParticipateInMergeAllSessionsName);
        }

        protected override void ProvisionPropertyChangedHandler(string propertyName)
        {
            // A handler already registered for the name is kept; names other than the two followed
            // ones get no handler.
            if (CapabilityOwnerPropertyChangeHandlers.ContainsKey(propertyName))
                return;

            switch (propertyName)
            {
                case CallStatePropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = CallStateChangedHandler;
                    break;
                case CanParticipateInMergeAllSessionsName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = UpdateMergingCapability;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handler to modify the internal capabilities given call state changes
        /// </summary>
        /// <param name="propertyValue"></param>
        private void CallStateChangedHandler(object propertyValue)
        {
            // Only Active and Ended change anything; every other state leaves the capabilities as
            // they are. The unboxing cast throws if the value is not a boxed SessionState.
            switch ((SessionState)propertyValue)
            {
                case SessionState.Active:
                    ActiveCallStateHandler();
                    break;
                case SessionState.Ended:
                    EndedStateHandler();
                    break;
            }
        }

        private void ActiveCallStateHandler()
        {
            // Fixed settings for an active call, e.g. Hold enabled while HoldAllSessions,
            // AllowStart, Video, VolumeUpDown and Mute are disabled.
            UpdateIsEnabled(FlareCapabilityIdentifier.VolumeUpDown, false);

            UpdateIsEnabled(FlareCapabilityIdentifier.Hold, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.HoldAllSessions, false);
            UpdateIsEnabled(FlareCapabilityIdentifier.ResumeAllSessions, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.AllowStart, false);

            UpdateIsEnabled(FlareCapabilityIdentifier.Video, false);

            UpdateIsEnabled(FlareCapabilityIdentifier.Mute, false);
            UpdateIsEnabled(FlareCapabilityIdentifier.Unmute, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.IsMuted, true);
        }

        private void EndedStateHandler()
        {
            // After this, video-setting and line-count changes no longer reach this updater.
            PrismEventAggregator.GetEvent<SettingsChangeEvent>().Unsubscribe(videoSettingsChangeHandlerToken);
            PrismEventAggregator.GetEvent<SessionServiceChangeEvent>().Unsubscribe(linesAvailableChangeHandlerToken);
        }

        private void Init(Type capabilityOwnerType)
        {
            // Check reflection
            if (!PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, CallStatePropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsHeldPropertyName))
            {
                // Fails construction outright, so a missing property is caught when the updater is
                // created rather than when a change arrives.
                Logger.Write(TraceEventType.Error, "One or more dependent properties from TwoPartySession class no longer exist");
                throw new InvalidOperationException("One or more dependent properties from TwoPartySession class no longer exist");
            }

            // Throws InvalidCastException if the owner does not implement ITwoPartySession.
            ITwoPartySession session = (ITwoPartySession)CapabilityOwner;
            session.PropertyChanged += CapabilityOwnerPropertyChangedHandler;

            UpdateAllCapabilities();
        }

        private void UpdateAllowStartCapability(int availableLinesCount, SessionState sessionState,  int participantCount)
        {
            // AllowStart depends only on the line count: 0 or fewer lines disables it, e.g. 2
            // lines enables it.
            if (availableLinesCount <= 0)
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.AllowStart, false);
            }
            else
                UpdateIsEnabled(FlareCapabilityIdentifier.AllowStart, true);
        }

        private void LinesAvailableChangeHandler(SessionServiceChangeInfo eventMsg)
        {
            IFlareSession session = (IFlareSession)CapabilityOwner;
            // Data must hold a boxed int or the unboxing throws; the count replaces any AllowStart
            // value set by ActiveCallStateHandler.
            UpdateAllowStartCapability((int)eventMsg.Data, session.CallState, session.Participants.Count);
        }

        #region Events

        private void RaiseCapabilityChangeEvent(FlareCapabilityIdentifier type)
        {
            // Reads the collection's current IsEnabled and Data for the capability, so the event
            // reflects the state at the moment of publishing.
            OperationalCapabilityChangeInfo eventMsg = new OperationalCapabilityChangeInfo(CapabilityOwner, type,
                                                                                            Capabilities.GetCapability(type).IsEnabled,
                                                                                            Capabilities.GetCapability(type).Data);

            PrismEventAggregator.GetEvent<InternalOperationalCapabilityChangeEvent>().Publish(eventMsg);
        }

        #endregion Events
        /// <summary>
        /// Handler for 45598: Internal event  to change VideoCapability for session based on video settings change
        /// </summary>
        /// <param name="eventMsg"></param>
        private void VideoSettingsChangeHandler(SettingsChangeInfo eventMsg)
        {
            // Video stays disabled for this session type whatever the setting's value; the cast
            // throws if Data is not a Value.
            bool isEnableVideo = ((Value) eventMsg.Data).boolValue;
            UpdateIsEnabled(FlareCapabilityIdentifier.Video, false);
        }
        
        /// <summary>
        /// Update the conference capability if the call state change to active
        /// </summary>
        /// <param name="propertyValue"></param>
        private void UpdateMergingCapability(Object propertyValue)
        {
            // With conferencing disabled in configuration or LaunchConference not allowed,
            // IncludeHeldCalls is left unchanged.
            if (configService.OnexPServerClientConfig.IsConferenceEnabled &&
                (ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.LaunchConference)))
            {
                // IncludeHeldCalls simply follows the new value; the unboxing throws if it is not
                // a boxed bool.
                bool canParticipateInMergeAllSessions = (bool)propertyValue;
                if (canParticipateInMergeAllSessions)
                {
                    UpdateIsEnabled(FlareCapabilityIdentifier.IncludeHeldCalls, true);
                }
                else
                {
                    UpdateIsEnabled(FlareCapabilityIdentifier.IncludeHeldCalls, false);
                }
            }
        }
    }
}
