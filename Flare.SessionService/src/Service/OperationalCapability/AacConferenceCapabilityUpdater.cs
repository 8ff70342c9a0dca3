/*
 * Keeps the enabled state of a conference's operational capabilities in step with the conference
 * object it watches. The constructor checks by reflection that the owner type still has the
 * properties the rules read. It then hooks the owner's PropertyChanged notifications, evaluates
 * every rule once, and subscribes to the video-setting and lines-available events. Later owner
 * changes are routed through a handler table keyed by property name, and each handler recomputes
 * only the capabilities that depend on that value, reading the other inputs from the owner.
 * Results are written through UpdateIsEnabled, and the two event subscriptions are dropped once
 * the call state reaches Ended.
 */
using System;
using System.Diagnostics;
using FlarePolicy;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Galdevia.UCA.Logger;
using Flare.Framework.Base;
using Flare.ConfigurationService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using SparkManager;

namespace Flare.SessionService.Service.OperationalCapability
{
    public class AacConferenceCapabilityUpdater : GeneralOperationalCapabilityUpdater
    {
        /// <summary>
        /// Owner property names compared against change notifications and, except
        /// CanParticipateInMergeAllSessions, checked by reflection in Init, so they must match the
        /// owner's property names exactly.
        /// </summary>
        private const string CallStatePropertyName = "CallState";
        private const string IsHeldPropertyName = "IsHeld";
        private const string WebConferenceUriPropertyName = "WebConferenceUri";
        private const string IsLocallyModeratedPropertyName = "IsLocallyModerated";
        private const string IsWebConferenceActivePropertyName = "IsWebConferenceActive";
        private const string ParticipantsPropertyName = "Participants";
        private const string ParticipantsToAddPropertyName = "ParticipantsToAdd";
        private const string AllowStartWebCollabName = "AllowStartWebCollab";
        private const string CanParticipateInMergeAllSessionsName = "CanParticipateInMergeAllSessions";
        /// <summary>
        /// Resolved by a field initializer, which C# runs before the base constructor, so it is
        /// already set when Init calls UpdateAllCapabilities.
        /// </summary>
        private readonly ISessionProxyManager proxyManager = ServiceLocator.Current.GetInstance<ISessionProxyManager>();
        /// <summary>
        /// Kept so EndedStateHandler can unsubscribe the two event handlers.
        /// </summary>
        private SubscriptionToken videoSettingsChangeHandlerToken;
        private SubscriptionToken linesAvailableChangeHandlerToken;

        public AacConferenceCapabilityUpdater(object capabilityOwner, IOperationalCapabilityCollection capabilities, IFlareCapabilityManager flareCapabilityManager,
            IConfigurationService configService, IReflectionUtility reflectionUtility, IEventAggregator eventAggregator, ILogger logger) :
            base(capabilityOwner, capabilities, flareCapabilityManager, configService, reflectionUtility, eventAggregator, logger)
        {
            // Init runs before the subscriptions below exist, so the first full evaluation takes
            // the line count from the proxy manager rather than from a lines-available event.
            Init(typeof(AacConference));

            // Only settings changes whose key is UserEnableVideo reach VideoSettingsChangeHandler;
            // handlers run on the publishing thread, and false for keepSubscriberReferenceAlive
            // makes Prism hold this subscriber weakly.
            videoSettingsChangeHandlerToken = PrismEventAggregator.GetEvent<SettingsChangeEvent>().Subscribe(VideoSettingsChangeHandler, ThreadOption.PublisherThread, false, x => x.Key == "UserEnableVideo");
            // Filters session-service events down to LinesAvailableChange, whose data carries the
            // new available line count.
            linesAvailableChangeHandlerToken = PrismEventAggregator.GetEvent<SessionServiceChangeEvent>().Subscribe(LinesAvailableChangeHandler, ThreadOption.PublisherThread, false, x => x.Type == SessionServiceEventType.LinesAvailableChange);
        }

        /// <summary>
        /// Checks for the eight properties that UpdateAllCapabilities reads; if any is missing it
        /// logs and throws InvalidOperationException, so the constructor fails before any handler
        /// is attached.
        /// </summary>
        private void Init(Type capabilityOwnerType)
        {
            if (!PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsHeldPropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, WebConferenceUriPropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsLocallyModeratedPropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, IsWebConferenceActivePropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, CallStatePropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, ParticipantsPropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, ParticipantsToAddPropertyName) ||
                !PropertyReflectionUtility.ContainsProperty(capabilityOwnerType, AllowStartWebCollabName))
            {
                Logger.Write(TraceEventType.Error, "One or more of dependent properties from AacConference class no longer exist.");
                throw new InvalidOperationException("One or more of dependent properties from AacConference class no longer exist.");
            }

            // The owner object must implement IAacConference or the cast throws
            // InvalidCastException; the handler is attached before the initial pass, so later
            // notifications are handled from then on.
            IAacConference aac = (IAacConference)CapabilityOwner;
            aac.PropertyChanged += CapabilityOwnerPropertyChangedHandler;

            UpdateAllCapabilities();
        }


        /// <summary>
        /// Evaluates every rule from the owner's current values. MergeAllSessions is not touched
        /// here; it changes only when a CanParticipateInMergeAllSessions notification arrives.
        /// </summary>
        protected override void UpdateAllCapabilities()
        {
            IAacConference aac = (IAacConference)CapabilityOwner;
            OnHoldSessionStateHandler(aac.IsHeld);
            WebConferenceUriChangedHandler(aac.WebConferenceUri);
            IsLocallyModeratedChangedHandler(aac.IsLocallyModerated);
            IsWebConferenceActiveChangedHandler(aac.IsWebConferenceActive);
            CallStateChangedHandler(aac.CallState);
            ParticipantsChangedHandler(aac.Participants);
            AllowStartWebCollabChangeHandler(aac.AllowStartWebCollab);
            // The participant count sums current and pending entries; for example 2 participants
            // and 1 to add gives 3.
            UpdateAllowStartCapability(this.proxyManager.GetAvailableLineCount(), aac.CallState, aac.Participants.Count + aac.ParticipantsToAdd.Count);
        }

        /// <summary>
        /// Includes CanParticipateInMergeAllSessions, which has a handler but is not among the
        /// names checked in Init.
        /// </summary>
        protected override bool IsUpdatorDependentOnProperty(string propertyName)
        {
            return IsHeldPropertyName == propertyName || WebConferenceUriPropertyName == propertyName ||
                IsLocallyModeratedPropertyName == propertyName || IsWebConferenceActivePropertyName == propertyName ||
                CallStatePropertyName == propertyName || ParticipantsPropertyName == propertyName ||
                ParticipantsToAddPropertyName == propertyName || AllowStartWebCollabName == propertyName ||
                CanParticipateInMergeAllSessionsName == propertyName;
        }

        /// <summary>
        /// Registers a handler for a property name on first request; an existing entry is left in
        /// place, and names missing from the switch get no entry. Participants and
        /// ParticipantsToAdd share one handler because the rule it drives uses the sum of both
        /// lists.
        /// </summary>
        protected override void ProvisionPropertyChangedHandler(string propertyName)
        {
            if (CapabilityOwnerPropertyChangeHandlers.ContainsKey(propertyName))
            {
                return;
            }

            switch (propertyName)
            {
                case IsHeldPropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = OnHoldSessionStateHandler;
                    break;
                case WebConferenceUriPropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = WebConferenceUriChangedHandler;
                    break;
                case IsLocallyModeratedPropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = IsLocallyModeratedChangedHandler;
                    break;
                case IsWebConferenceActivePropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = IsWebConferenceActiveChangedHandler;
                    break;
                case CallStatePropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = CallStateChangedHandler;
                    break;
                case ParticipantsPropertyName:
                case ParticipantsToAddPropertyName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = ParticipantsChangedHandler;
                    break;
                case AllowStartWebCollabName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = AllowStartWebCollabChangeHandler;
                    break;
                case CanParticipateInMergeAllSessionsName:
                    CapabilityOwnerPropertyChangeHandlers[propertyName] = UpdateMergingCapability;
                    break;
            }
        }

        /// <summary>
        /// Held disables the participants view and ad hoc N-way initiation and not held enables
        /// them, whatever the call state; the moderated-collaboration flag is then recomputed with
        /// the new hold value.
        /// </summary>
        private void OnHoldSessionStateHandler(object propertyValue)
        {
            bool isHeld = (bool)propertyValue;
            IAacConference aac = (IAacConference)CapabilityOwner;
            if (isHeld)
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceParticipants, false);
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceInitiateNWayAdhoc, false);
            }
            else
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceParticipants, true);
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceInitiateNWayAdhoc, true);
            }

            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAllowModeratedCollab, 
                GetAllowCollabCapabilityValue(aac.WebConferenceUri, aac.IsLocallyModerated, aac.IsWebConferenceActive, isHeld));
        }

        /// <summary>
        /// Each of the four collaboration handlers passes the changed value as received and reads
        /// the other three inputs from the owner; a null URI is accepted here and makes the result
        /// false.
        /// </summary>
        private void WebConferenceUriChangedHandler(object propertyValue)
        {
            Uri webConferenceUri = (Uri)propertyValue;
            IAacConference aac = (IAacConference)CapabilityOwner;
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAllowModeratedCollab, 
                GetAllowCollabCapabilityValue(webConferenceUri, aac.IsLocallyModerated, aac.IsWebConferenceActive, aac.IsHeld));
        }

        private void IsLocallyModeratedChangedHandler(object propertyValue)
        {
            bool isLocallyModerated = (bool)propertyValue;
            IAacConference aac = (IAacConference)CapabilityOwner;
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAllowModeratedCollab,
                GetAllowCollabCapabilityValue(aac.WebConferenceUri, isLocallyModerated, aac.IsWebConferenceActive, aac.IsHeld));
        }

        private void IsWebConferenceActiveChangedHandler(object propertyValue)
        {
            bool isWebConferenceActive = (bool)propertyValue;
            IAacConference aac = (IAacConference)CapabilityOwner;
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAllowModeratedCollab,
                GetAllowCollabCapabilityValue(aac.WebConferenceUri, aac.IsLocallyModerated, isWebConferenceActive, aac.IsHeld));
        }

        /// <summary>
        /// The value must be a boxed SessionState. States not listed leave capabilities unchanged,
        /// and Ringing and ConferenceRinging share one handler.
        /// </summary>
        private void CallStateChangedHandler(object propertyValue)
        {
            SessionState sessionState = (SessionState)propertyValue;
            switch (sessionState)
            {
                case SessionState.Initializing:
                    InitCallStateHandler();
                    break;
                case SessionState.Active:
                    ActiveCallStateHandler();
                    break;
                case SessionState.Ringing:
                case SessionState.ConferenceRinging:
                    RingingCallStateHandler();
                    break;
                case SessionState.Ended:
                    EndedStateHandler();
                    break;
            }
        }

        /// <summary>
        /// Ignores the value passed in and reads both participant lists from the owner, since the
        /// rule needs their combined count whichever list changed.
        /// </summary>
        private void ParticipantsChangedHandler(object propertyValue)
        {
            IAacConference aac = (IAacConference)CapabilityOwner;

            UpdateAllowStartCapability(this.proxyManager.GetAvailableLineCount(), aac.CallState, aac.Participants.Count + aac.ParticipantsToAdd.Count);
        }

        /// <summary>
        /// The owner's AllowStartWebCollab flag maps directly onto ConferenceStartWebCollab.
        /// </summary>
        private void AllowStartWebCollabChangeHandler(object propertyValue)
        {
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceStartWebCollab, (bool)propertyValue);
        }

        /// <summary>
        /// While initializing, video control follows the configuration's IsVideoEnabled value.
        /// </summary>
        private void InitCallStateHandler()
        {
            UpdateIsEnabled(FlareCapabilityIdentifier.VideoControl, configService.IsVideoEnabled);
        }

        /// <summary>
        /// Once active, exit, add-participant, hold and resume are enabled and reject is disabled;
        /// participants and ad hoc N-way follow the hold flag exactly as OnHoldSessionStateHandler
        /// sets them, so the two handlers agree whichever runs last.
        /// </summary>
        private void ActiveCallStateHandler()
        {
            IAacConference aac = (IAacConference)CapabilityOwner;
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceExit, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceParticipants, !aac.IsHeld);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceInitiateNWayAdhoc, !aac.IsHeld);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAddParticipant, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceAllowModeratedCollab,
                GetAllowCollabCapabilityValue(aac.WebConferenceUri, aac.IsLocallyModerated, aac.IsWebConferenceActive, aac.IsHeld));

            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, false);

            UpdateIsEnabled(FlareCapabilityIdentifier.VideoControl, configService.IsVideoEnabled);

            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceHold, true);
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceResume, true);
        }

        private void RingingCallStateHandler()
        {
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, false);
        }

        /// <summary>
        /// Ending the call only removes the two event subscriptions; capability values stay as they
        /// were.
        /// </summary>
        private void EndedStateHandler()
        {
            PrismEventAggregator.GetEvent<SettingsChangeEvent>().Unsubscribe(videoSettingsChangeHandlerToken);
            PrismEventAggregator.GetEvent<SessionServiceChangeEvent>().Unsubscribe(linesAvailableChangeHandlerToken);
        }

        /// <summary>
        /// True only when policy allows the moderated-collaboration option, a URI exists, the
        /// conference is locally moderated or its web conference is active, and it is not held. For
        /// example, a URI with IsLocallyModerated false, IsWebConferenceActive true and IsHeld
        /// false yields true; the same with IsHeld true yields false.
        /// </summary>
        private bool GetAllowCollabCapabilityValue(Uri webConferenceUri, bool isLocallyModerated, bool isWebConferenceActive, bool isHeld)
        {
            if (ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.ConferenceAllowModeratedCollabOption))
            {
                if (webConferenceUri == null)
                {
                    return false;
                }
                else if (!isLocallyModerated && !isWebConferenceActive)
                {
                    return false;
                }
                else if (isHeld)
                {
                    return false;
                }
                else //All conditions are met
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Sets ConferenceReject, enabling it only when at least one line is available, the call is
        /// still Initializing and the combined participant count is positive; the first failing
        /// check disables it and returns. For example 1 line, Initializing, 0 participants plus 2
        /// to add gives true; 0 lines gives false whatever the rest.
        /// </summary>
        private void UpdateAllowStartCapability(int availableLinesCount, SessionState sessionState, int participantCount)
        {
            if (availableLinesCount <= 0)//No Line is Available
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, false);
                return;
            }

            if (SessionState.Initializing != sessionState)//Incorrect callstate
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, false);
                return;
            }

            if (participantCount <= 0)//no participant to add
            {
                UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, false);
                return;
            }

            //all conditions are met
            UpdateIsEnabled(FlareCapabilityIdentifier.ConferenceReject, true);
        }

        /// <summary>
        /// Acts only when the configuration enables conferencing and policy grants Conferencing;
        /// otherwise MergeAllSessions keeps its current value instead of being cleared, and inside
        /// the branch it mirrors CanParticipateInMergeAllSessions.
        /// </summary>
        private void UpdateMergingCapability(object propertyValue)
        {
            //check that we are in One-X Server mode, and not in Flare-Stand Alone. In Flare-Stand Alone we dont need to do merging operation
            if (configService.OnexPServerClientConfig.IsConferenceEnabled &&
                ApplicationCapabilityManager.CanDo(FlareCapabilityIdentifier.Conferencing))
            { 

                bool isEnabled = (bool)propertyValue;
                if (isEnabled)
                {
                    UpdateIsEnabled(FlareCapabilityIdentifier.MergeAllSessions, true);
                }
                else
                {
                    UpdateIsEnabled(FlareCapabilityIdentifier.MergeAllSessions, false);
                }
            }
        }

        /// <summary>
        /// The event data must be a SparkManager.Value; its boolValue overrides the
        /// configuration-based VideoControl value until the next Initializing or Active state sets
        /// it again.
        /// </summary>
        private void VideoSettingsChangeHandler(SettingsChangeInfo eventMsg)
        {
            var value = ((SparkManager.Value)eventMsg.Data).boolValue;
            UpdateIsEnabled(FlareCapabilityIdentifier.VideoControl, value);
        }

        /// <summary>
        /// Uses the line count carried in the event, unboxed as int, instead of querying the proxy
        /// manager; call state and participants still come from the owner.
        /// </summary>
        private void LinesAvailableChangeHandler(SessionServiceChangeInfo eventMsg)
        {
            IAacConference aac = (IAacConference)CapabilityOwner;
            UpdateAllowStartCapability((int)eventMsg.Data, aac.CallState, aac.Participants.Count + aac.ParticipantsToAdd.Count);
        }

    }
}
