/*
 * Coordinates the spotlight root panel. It keeps one moderator control per network session in a
 * dictionary that all instances share, owns a lazily built DTMF keypad and info toast, and turns
 * keypad and URI call requests into session-service or carousel operations. Session, conference
 * and response notifications are routed by session key to the matching moderator control and are
 * ignored when none is registered. A moderator control enters the dictionary through
 * AssociateModeratorControlWithNetworkSession and leaves through ShutdownModeratorControl, which
 * also unhooks its keypad request event. Mute requests go to the mute request controller property,
 * which must be set before they arrive.
 */
using CommonViews.View;
using CommonViews.ViewModel;
using CustomControls;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.FlarePolicy.Enums;
using Flare.Framework.Enums;
using Flare.Framework.Interfaces;
using Flare.OnexPService.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Framework.Base;
using SpotlightView.BusinessEntities;
using SpotlightView.Constants;
using SpotlightView.CustomControl;
using SpotlightView.CustomControl.Carousel.Controller;
using SpotlightView.Enums;
using SpotlightView.Controller;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Spotlight.Enum;
using SpotlightView.Properties;
using SpotlightView.Commands;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;

namespace SpotlightView.ViewModels
{
    /// <summary>
    /// The session-to-moderator-control dictionary is static, so every instance of this view model
    /// reads and changes the same pairs. The ModeratorControl property points at whichever pair was
    /// touched last.
    /// </summary>
    public class SpotlightRootPanelViewModel : ViewModelBase
    {
        #region data structures
        // data structures
        private readonly static Dictionary<IFlareSession, ModeratorControlViewModel> AssociatedModeratorControls = new Dictionary<IFlareSession, ModeratorControlViewModel>();

        // private data structures
        private ModeratorControlViewModel moderatorControl;
        /// <summary>
        /// Built on first access by the DtmfKeyPad getter, using whatever sessionService holds at
        /// that moment.
        /// </summary>
        private DtmfKeyPadViewModel dtmfKeyPad;
        private TopRightInfoDialogToast topRightInfoDialogToastView;
        private SpotlightSession spotlightSessionInMainPosition;
        private ISessionService sessionService;
        private ApplicationVariant flareVariant;
        private ILogger logger;
        private IAdapterService adapterService;
        /// <summary>
        /// Replaced by each call to DisplayErrorDialog, so it refers only to the latest error
        /// window.
        /// </summary>
        private ErrorDialog errorWindow;
        /// <summary>
        /// Compared only against the dictionary count in ShowModeratorControls, where exceeding it
        /// is logged and nothing else.
        /// </summary>
        private int maxLineAppearance;

        // events
        public event EventHandler SpotlightStateChecked;
        #endregion

        #region constructors
        public SpotlightRootPanelViewModel(ISessionService sessionService, ApplicationVariant flareVariant)
        {
            // Must be assigned first, because the FlareVariant setter below touches DtmfKeyPad,
            // and its getter builds the keypad with this.sessionService.
            this.sessionService = sessionService;

            this.FlareVariant = flareVariant;

            // Keypad clicks are routed to the call and add-participant handlers for the life of
            // this view model; nothing here unsubscribes them.
            this.DtmfKeyPad.CallClicked += CallClickedEventHandler;
            this.DtmfKeyPad.AddParticipantClicked += AddParticipantEventHandler;
        }
        #endregion

        #region properties

        public ModeratorControlViewModel ModeratorControl
        {
            get
            {
                // Never hands out null: if the field is null, a fresh unbound control is created
                // and stored without a change notification.
                return moderatorControl ?? (moderatorControl = new ModeratorControlViewModel());
            }
            private set
            {
                this.moderatorControl = value;
                NotifyOfPropertyChanged(() => ModeratorControl);
            }
        }

        public DtmfKeyPadViewModel DtmfKeyPad
        {
            get
            {
                return dtmfKeyPad ?? (dtmfKeyPad = new DtmfKeyPadViewModel(this.sessionService));
            }
            set
            {
                this.dtmfKeyPad = value;
                NotifyOfPropertyChanged(() => DtmfKeyPad);
            }
        }

        public TopRightInfoDialogToast TopRightInfoDialogToasts
        {
            get
            {
                // Lazily builds both the toast and its view model; CloseTopRightInfoDialog nulls
                // the field so the next access starts over.
                return topRightInfoDialogToastView ?? (topRightInfoDialogToastView = new TopRightInfoDialogToast(new TopRightInfoDialogToastViewModel()));
            }
        }

        /// <summary>
        /// ApplyGlobalMuteState and ProcessMuteStateNotification call into this directly, so it has
        /// to be assigned before either runs.
        /// </summary>
        public FakePerSessionMuteSessionRequestController FakePerSessionMuteSessionRequestController { get; set; }

        public int MaxLineAppearance
        {
            get { return maxLineAppearance; }
            set { maxLineAppearance = value; }
        }

        /// <summary>
        /// Set from outside; CanFadeInDtmfKeyPad checks it first, and when it is false the main
        /// session's state is never read.
        /// </summary>
        public bool DoesSpotlightAtMainHaveActiveSession { get; set; }

        public IAggregatedContactsService ContactsService { get; set; }

        public IAdapterService AdapterService
        {
            get
            {
                return this.adapterService;
            }
            set
            {
                this.adapterService = value;
                // Removing before adding keeps assigning the same service repeatedly from stacking
                // duplicate handlers on that service.
                this.adapterService.ServiceChanged -= ServiceChangedEventHandler;
                this.adapterService.ServiceChanged += ServiceChangedEventHandler;
            }
        }

        public SpotlightSession SpotlightSessionInMainPosition
        {
            get
            {
                return spotlightSessionInMainPosition;
            }
            set
            {
                if (spotlightSessionInMainPosition != value)
                {
                    spotlightSessionInMainPosition = value;
                    NotifyOfPropertyChanged(() => SpotlightSessionInMainPosition);
                }
            }
        }

        /// <summary>
        /// The spotlight session whose web collaboration window is open, or null.
        /// </summary>
        public SpotlightSession WCSpotlightSession { get; set; }

        public ILogger FlareLogger
        {
            get
            {
                return logger;
            }
            set
            {
                // Later assignments are ignored once a logger is set. The first one is also pushed
                // into the current moderator control and the keypad, creating them if needed.
                if (logger == null) // ILogger interface reference will be set only once
                {
                    logger = value;
                    this.ModeratorControl.FlareLogger = value;
                    this.DtmfKeyPad.FlareLogger = value;
                }
            }
        }

        public ApplicationVariant FlareVariant
        {
            get
            {
                return flareVariant;
            }
            set
            {
                flareVariant = value;
                // Keeps the keypad's variant in step; because the constructor goes through this
                // setter, the keypad always exists once construction ends.
                this.DtmfKeyPad.FlareVariant = flareVariant;
            }
        }
        #endregion

        #region Methods
        public void ShowModeratorControls(IFlareSession associatedSession, ISessionService sessionService, SpotlightSession sessionInMain, bool ignoreVisible)
        {
            // Exceeding the limit only produces error and information log entries listing the
            // existing key hashes; execution continues and the control is still shown.
            if (AssociatedModeratorControls.Count > MaxLineAppearance)
            {
                FlareLogger.Write(TraceEventType.Error, String.Format("Max Moderator control instance exceeded: IFlareSession key Hash={0}, existing moderator control count={1}", associatedSession.GetHashCode(), AssociatedModeratorControls.Count));
                
                var associatedKeys = new StringBuilder();
                foreach (var key in AssociatedModeratorControls.Keys)
                {
                    associatedKeys.Append(key.GetHashCode() + "; ");
                }

                FlareLogger.Write(TraceEventType.Information, String.Format("Existing IFlareSession keys: {0}", associatedKeys.ToString()));
            }

            // Registers a control for the main session's network session if it has none.
            // associatedSession must already be a key (or be that same network session), because
            // the indexer below throws KeyNotFoundException otherwise.
            this.AssociateModeratorControlWithNetworkSession(sessionInMain);

            this.ModeratorControl = AssociatedModeratorControls[associatedSession];
            // Fades in only when ignoreVisible is true; ActivateControls runs in both cases.
            if (ignoreVisible)
            {
                this.ModeratorControl.FadeInModeratorControl(associatedSession);
            }
            this.ModeratorControl.ActivateControls();
        }

        public void ShutdownModeratorControl(IFlareSession associatedSession)
        {
            FlareLogger.Write(TraceEventType.Information, String.Format("Trying to remove session to Moderator control pair: IFlareSession Hash={0}, isFound={1}, Count={2}", associatedSession.GetHashCode(), AssociatedModeratorControls.ContainsKey(associatedSession), AssociatedModeratorControls.Count));
            // An unknown session only produces the log line above. For a known one, the control is
            // made current, faded out, reset, detached from its keypad event and spotlight
            // session, and then removed from the shared dictionary.
            if (AssociatedModeratorControls.ContainsKey(associatedSession))
            {
                this.ModeratorControl = AssociatedModeratorControls[associatedSession];
                this.ModeratorControl.FadeOutModeratorControl();
                this.ModeratorControl.ResetModeratorControl();
                this.ModeratorControl.FadeInKeyPadRequestEvent -= FadeInKeyPadRequestEventHandler;
                this.ModeratorControl.SpotlightSessionReference = null;

                AssociatedModeratorControls.Remove(associatedSession);
                FlareLogger.Write(TraceEventType.Information, String.Format("Removed Count={0}", AssociatedModeratorControls.Count));
            }
        }

        public void ProcessResponseStatusNotification(IFlareSession session, Flare.Framework.CustomEventArgs.SparkResponseStatusEventArgs e)
        {
            // TryGetValue writes the backing field directly, so no property-change notification is
            // raised. On a miss the field becomes null, and the next ModeratorControl access
            // creates a new unbound control.
            if (AssociatedModeratorControls.TryGetValue(session, out this.moderatorControl))
            {
                this.ModeratorControl.ProcessResponseStatusNotification(e);
            }

            // Independently of any moderator control, the promotion, merge and post-promotion
            // invite statuses each open a modal error dialog with their resource text.
            // Invite-to-exited success and any other status show nothing.
            switch (e.ResponseStatus)
            {
                case SparkResponseStatusType.CONF_HEAD_PROMOTED:
                case SparkResponseStatusType.CONF_HEAD_NOT_PROMOTED:
                    DisplayErrorDialog(string.Empty, string.Empty, Resources.SpotlightError_PromoteToConferenceFailed);
                    break;
                case SparkResponseStatusType.CONFERENCE_MERGE_FAILURE:
                case SparkResponseStatusType.CONFERENCE_MERGE_FAILURE_MS:
                    DisplayErrorDialog(string.Empty, string.Empty, Resources.SpotlightError_MergeFailed);
                    break;
                case SparkResponseStatusType.CONFERENCE_INVITE_FAILED_AFTER_PROMOTION:
                    DisplayErrorDialog(string.Empty, string.Empty, Resources.SpotlightError_InviteIntoPromotedCall);
                    break;
                case SparkResponseStatusType.CONFERENCE_INVITE_TO_EXITED_SUCCESS:
                    break;
                default:
                    break;
            }
        }
        // used by other modules to update the global mute state on per session basis
        public void ApplyGlobalMuteState(FakePerSessionMuteSessionRequestController.OperationType op)
        {
            // Wraps the operation in a command bound to the session currently in the main
            // position, so the mute applies to that session at the time of the call.
            FakePerSessionMuteSessionRequestController.QueueMuteOperation(new FakePerSessionMuteSessionRequestCommand(SpotlightSessionInMainPosition, op));
        }

        // used by other modules to update the global mute state on per session basis
        public void ApplyGlobalMuteState(FakePerSessionMuteSessionRequestCommand command)
        {
            FakePerSessionMuteSessionRequestController.QueueMuteOperation(command);
        }

        public void ProcessMuteStateNotification(Flare.SessionService.Enums.AudioMuteState newState, SpotlightSession slSession)
        {
            this.FakePerSessionMuteSessionRequestController.ProcessMuteStateNotification(newState, slSession);
        }

        public void ProcessCarouselSelectionChangeNotify(SpotlightSession spotlightSession, List<DataNode> currentSelectedNodes)
        {
            // Each missing input returns silently, and so does a session whose network session has
            // no registered moderator control.
            if (spotlightSession == null)
            {
                return;
            }

            if (spotlightSession.NetworkSession == null)
            {
                return;
            }

            if (currentSelectedNodes == null)
            {
                return;
            }

            // update participant
            if (AssociatedModeratorControls.ContainsKey(spotlightSession.NetworkSession))
            {
                AssociatedModeratorControls[spotlightSession.NetworkSession].ProcessCarouselSelectionChangeNotify(currentSelectedNodes);
            }
        }

        public void ProcessCarouselCountChangeNotify(SpotlightViewModel updatedSpotlight)
        {
            if (updatedSpotlight == null)
            {
                return;
            }

            // Only the null check happens here; the keypad decides what the new carousel count
            // means.
            this.DtmfKeyPad.ProcessCarouselCountChangeNotify(updatedSpotlight);
        }

        public void ProcessMuteChangeNotify(SpotlightSession spotlightSession, IParticipant participant)
        {
            if (spotlightSession == null)
            {
                return;
            }

            if (spotlightSession.NetworkSession == null)
            {
                return;
            }

            if (participant == null)
            {
                return;
            }

            // update participant
            if (AssociatedModeratorControls.ContainsKey(spotlightSession.NetworkSession))
            {
                // The participant argument is only null-checked; the registered control refreshes
                // its mute display as a whole.
                AssociatedModeratorControls[spotlightSession.NetworkSession].ProcessMuteChangeNotify();
            }
        }

        public void ProcessParticipantExitNotify(IAacConference conferenceSession, List<IConferenceParticipant> exitedParticipants)
        {
            ModeratorControlViewModel moderatorControl = null;
            // An exit is handled as a mute refresh on the conference's moderator control;
            // conferences without one are ignored.
            if (AssociatedModeratorControls.TryGetValue(conferenceSession, out moderatorControl))
            {
                moderatorControl.ProcessMuteChangeNotify();
            }
        }

        public bool CanFadeInDtmfKeyPad()
        {
            // All of these must hold: the main spotlight has an active session; the keypad is
            // hidden; the main state is neither hold nor outgoing; the network session is not in
            // conference setup; and, for a bridged session, it is off hook. For example, a bridged
            // session that is on hook yields false, while a non-bridged established session with a
            // hidden keypad yields true.
            if (DoesSpotlightAtMainHaveActiveSession && (DtmfKeyPad.IsVisible == false) &&
                (this.SpotlightSessionInMainPosition.StateMachine.CurrentStateEnumeration != StateTypeEnum.HOLD_SESSION_STATE && this.SpotlightSessionInMainPosition.StateMachine.CurrentStateEnumeration != SpotlightView.Enums.StateTypeEnum.OUTGOING_SESSION_STATE &&
                (this.SpotlightSessionInMainPosition.NetworkSession.CurrentState != SessionState.CONFERENCE_SETUP) && 
                (!(this.SpotlightSessionInMainPosition.NetworkSession is IBridgedSession) || (this.SpotlightSessionInMainPosition.NetworkSession as IBridgedSession).IsOffHook)))            
            {
                return true;
            }

            return false;
        }

        public void FadeInDtmfKeyPad(DialingMode mode, IFlareSession sessionInMainSpotlight)
        {
            // Targets the keypad at the given session before showing it, for requests that come
            // from a moderator control.
            this.DtmfKeyPad.SessionInMainSpotlight = sessionInMainSpotlight;
            FadeInDtmfKeyPad(mode);
        }

        public void FadeInDtmfKeyPad(DialingMode mode)
        {
            // The flags are set before ClearDigits and ActivateDialingMode, so the pad is visible
            // and focused with an empty entry when the mode switches.
            this.DtmfKeyPad.CanShowDialPad = true;
            this.DtmfKeyPad.IsFocused = true;
            this.DtmfKeyPad.IsVisible = true;
            this.DtmfKeyPad.IsDialPadEntryFocused = true;
            this.DtmfKeyPad.ClearDigits();
            this.DtmfKeyPad.ActivateDialingMode(mode);
        }

        public void CheckSpotlightStateIfEmpty()
        {
            // Only raises SpotlightStateChecked; the listeners decide whether the spotlight is
            // empty.
            OnSpotlightStateChecked(EventArgs.Empty);
        }

        public void UpdateMainSpotlightSession(IFlareSession session)
        {
            this.DtmfKeyPad.SessionInMainSpotlight = session;
        }

        public void ShowTopRightInfoDialog(string dialogText)
        {
            this.TopRightInfoDialogToasts.Model.ShowInfoDialog(dialogText);
            this.TopRightInfoDialogToasts.Show();
        }

        public void CloseTopRightInfoDialog()
        {
            this.TopRightInfoDialogToasts.Close();
            // Drops the closed toast so the next ShowTopRightInfoDialog builds a new window
            // instead of reusing a closed one.
            this.topRightInfoDialogToastView = null;
        }

        public void AssociateModeratorControlWithNetworkSession(SpotlightSession spotlightSession)
        {
            IFlareSession sessionKey = spotlightSession.NetworkSession;
            // When the session is already registered, nothing changes, not even the current
            // ModeratorControl. Otherwise a new control is bound to the session service, the
            // network session and the spotlight session, and becomes current.
            if (!AssociatedModeratorControls.ContainsKey(sessionKey))
            {
                this.ModeratorControl = new ModeratorControlViewModel()
                {
                    SessionService = sessionService,
                    AssociatedNetworkSession = sessionKey,
                    SpotlightSessionReference = spotlightSession
                };
                // This subscription is undone in ShutdownModeratorControl, so a control removed
                // there no longer opens the keypad.
                this.ModeratorControl.FadeInKeyPadRequestEvent += FadeInKeyPadRequestEventHandler; 
                
                AssociatedModeratorControls.Add(sessionKey, ModeratorControl);
                FlareLogger.Write(TraceEventType.Information, String.Format("Added IFlareSession Hash={0} and Moderator Control instance Hash={1} Count={2}", ModeratorControl.AssociatedNetworkSession.GetHashCode(), ModeratorControl.GetHashCode(), AssociatedModeratorControls.Count));
            }
        }

        public void ShowActiveTalkerLabel(IFlareSession networkSession)
        {
            // When the session has no registered control, the command runs on whichever control is
            // current, including one created on the spot by the getter.
            if (AssociatedModeratorControls.ContainsKey(networkSession))
            {
                this.ModeratorControl = AssociatedModeratorControls[networkSession];
            }

            if (this.ModeratorControl != null)
            {
                this.ModeratorControl.ActiveTalkerCommand.Execute(null);
            }
        }

        /// <summary>
        /// Places the call that a confirmed dalterix: call or video link asks for
        /// (URIHandler.CallRequestFromURI); CallNow is false while logged out.
        /// </summary>
        public void CallRequestFromURIEventHandler(object sender, Flare.Framework.CustomEventArgs.URICallEventArgs e)
        {
            if (e.CallNow)
            {
                CreateDialingSessionAndRequestStart(e.Uri, e.CallingMode);
            }
        }
        #endregion
        
        // private implementation
        #region private methods
        protected void OnSpotlightStateChecked(EventArgs e)
        {
            // Copying to a local means a handler removed between the null check and the call
            // cannot cause a null invocation.
            EventHandler handler = this.SpotlightStateChecked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ServiceChangedEventHandler(object sender, EventArgs e)
        {
            // Re-reads the contact service whenever the adapter reports a change, so later contact
            // lookups use the current one.
            this.ContactsService = adapterService.ContactService;
        }

        private void FadeInKeyPadRequestEventHandler(object sender, Microsoft.Practices.Prism.Events.DataEventArgs<Tuple<DialingMode, IFlareSession>> e)
        {
            // The tuple carries the dialing mode first and the target session second.
            FadeInDtmfKeyPad(e.Value.Item1, e.Value.Item2);
        }

        private void CallClickedEventHandler(object sender, Microsoft.Practices.Prism.Events.DataEventArgs<Tuple<Flare.Framework.Enums.CallingMode, string>> e)
        {
            // The tuple's first item is the calling mode and the second is the dialled address.
            // With a live network session, the address is dialled out into that session. With no
            // session but participants in the carousel, the address is added to the carousel and a
            // session start is requested through InitiateSessionUsingCallingModeRequestEvent. With
            // an empty carousel, a new outgoing call is placed, but only for TwoPartyCall and
            // TransferCall; other modes do nothing.
            if (this.SpotlightSessionInMainPosition.NetworkSession != null)
            {
                // do Call
                InitiateDialoutOnActiveSession(this.SpotlightSessionInMainPosition.NetworkSession, e.Value.Item2);
            }
            else
            {
                // is there any participant in carousel?
                if (this.SpotlightSessionInMainPosition.StateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.GetParticipantCount() > 0)
                {
                    // there is participant, no Session
                    // session creation needed too
                    AddEndpointIntoInactiveSpotlightSession(this.SpotlightSessionInMainPosition, e.Value.Item2, SpotlightParticipantAddedTriggerType.DialPadAdded);
                    this.InitiateSessionUsingCallingModeRequestEvent(e.Value.Item1);
                }
                else
                {
                    // no participants in the carousel
                    if (e.Value.Item1 == Flare.Framework.Enums.CallingMode.TwoPartyCall)
                    {
                        CreateDialingSessionAndRequestStart(e.Value.Item2, Flare.Framework.Enums.CallingMode.TwoPartyCall);
                    }
                    else if (e.Value.Item1 == Flare.Framework.Enums.CallingMode.TransferCall)
                    {
                        CreateDialingSessionAndRequestStart(e.Value.Item2, Flare.Framework.Enums.CallingMode.TransferCall);
                    }
                }
            }
        }

        private void AddParticipantEventHandler(object sender, Microsoft.Practices.Prism.Events.DataEventArgs<Tuple<Flare.Framework.Enums.CallingMode, string>> e)
        {
            // Has an effect only while the main spotlight has no network session; otherwise
            // AddEndpointIntoInactiveSpotlightSession ignores the request.
            AddEndpointIntoInactiveSpotlightSession(this.SpotlightSessionInMainPosition, e.Value.Item2, SpotlightParticipantAddedTriggerType.DialPadAdded);
        }

        private void DropContactIntoActiveSpotlightSession(SpotlightSession slSession, string uriToDial, IContact contact, SpotlightParticipantAddedTriggerType triggerType)
        {
            // Adds to the carousel only when a network session exists; the inactive case is
            // handled by AddEndpointIntoInactiveSpotlightSession.
            if (slSession.NetworkSession != null)
            {
                slSession.StateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.AddParticipant(contact, uriToDial, triggerType);
            }
        }

        private void AddEndpointIntoInactiveSpotlightSession(SpotlightSession slSession, string endpointUri, SpotlightParticipantAddedTriggerType triggerType)
        {
            // For a session that has not started, the endpoint becomes a carousel participant. A
            // contact-service match is used when one exists. Otherwise a placeholder contact is
            // built with the default image and one SIP work address whose two values are both the
            // endpoint address, and CompleteAddressDataUpdate finalises its address data.
            if (slSession.NetworkSession == null)
            {
                IContact contact = this.ContactsService.GetContact(endpointUri);
                if (contact == null)
                {
                    // add a dummy contact.
                    string myAddress = endpointUri;
                    var img = new Uri(SpotlightViewConstants.DefaultParticipantImageUri, UriKind.Absolute);
                    contact = ContactBuilder.BuildContact(string.Empty, string.Empty, string.Empty, img);
                    ((Contact)contact).ContactAddresses.Add(ContactAddressType.Sip, ContactAddressSubtype.Work, myAddress, myAddress);
                    ((Contact)contact).CompleteAddressDataUpdate();
                }

                slSession.StateMachine.SpotlightController.SpotlightReference.SpotlightViewModel.AddParticipant(contact, endpointUri, triggerType);
            }
        }

        private void CreateDialingSessionAndRequestStart(string contactUri, Flare.Framework.Enums.CallingMode mode)
        {
            // Null, empty or whitespace addresses are ignored. A null outgoing session also ends
            // the call quietly, while an InvalidOperationException is shown in an error message
            // box owned by the main window.
            if (!string.IsNullOrWhiteSpace(contactUri))
            {
                var contactInfo = new ContactVO() { ContactId = string.Empty, ContactUri = contactUri, ContactFirstName = string.Empty, ContactLastName = string.Empty };

                ITwoPartySession outgoingSession = null;
                try
                {
                    outgoingSession = this.sessionService.CreateOutgoingSession();
                    if (outgoingSession == null)
                    {
                        return;
                    }
                }
                catch (InvalidOperationException ex)
                {
                    FlareMessageBox.DisplayMessage(FlareMessageBoxIcon.Error,
                     ex.Message,
                     FlareMessageBoxButtonStyle.CloseButton,
                     Application.Current.MainWindow,
                     true);
                    return;
                }
                
                // get contact detail from contact service 
                IContact contactDetails = ContactsService.GetContact(contactUri);
                
                // Without a contact-service match, the display name comes from the empty first and
                // last names, so string.Format gives a single space (" ") and the contact
                // reference passed is null.
                if (contactDetails != null)
                {
                this.sessionService.RequestAddParticipant(
                    outgoingSession,
                    this.sessionService.CreateParticipant(contactInfo.ContactUri, contactDetails.FullName, contactDetails));
                }
                else
                {
                    // Contact details not found in Contact Service Cache, pass whatever is available in contactVO
                    this.sessionService.RequestAddParticipant(
                    outgoingSession,
                    this.sessionService.CreateParticipant(contactInfo.ContactUri, string.Format("{0} {1}", contactInfo.ContactFirstName, contactInfo.ContactLastName), contactDetails));
                }
                // The session starts only after its single participant has been requested, using
                // the mode the caller supplied.
                this.sessionService.RequestStartSession(outgoingSession, mode);
            }
        }

        private void DisplayErrorDialog(string title, string subject, string text)
        {
            // Each error gets a new dialog owned by the main window, with an empty title and
            // subject when called from ProcessResponseStatusNotification.
            errorWindow = new ErrorDialog()
            {
                ErrorDialogViewModel = new ErrorDialogViewModel()
                {
                    Title = title,
                    ErrorSubject = subject,
                    ErrorMessage = text,
                    ConfirmButtonText = Resources.ButtonText_SpotlightAction_Ok
                },
                Owner = Application.Current.MainWindow
            };
            errorWindow.ShowErrorDialog();
        }

        private void InitiateDialoutOnActiveSession(IFlareSession session, string dialoutUri)
        {
            var activeNetworkSession = this.SpotlightSessionInMainPosition.NetworkSession;
            // Dial-out only happens while the session is established and not conference-pending;
            // in any other state the request is dropped. The session argument is unused; the main
            // position's session is always the one used.
            if (activeNetworkSession.CurrentState != SessionState.CONFERENCE_PENDING && 
                activeNetworkSession.CurrentState == SessionState.ESTABLISHED)
            {
                IContact contactDetails = null;

                // Prefers the contact of the first exited participant with this address, so
                // redialling someone who left reuses their existing contact. Otherwise it falls
                // back to a contact-service lookup and then to a SIP placeholder built from the
                // address.
                var endedParticipants = activeNetworkSession.GetExitedParticipants(dialoutUri);
                if (endedParticipants.Count > 0)
                {
                    contactDetails = endedParticipants[0].ContactReference;
                }
                else
                {
                    contactDetails = this.ContactsService.GetContact(dialoutUri);
                    if (contactDetails == null)
                    {
                        // add a dummy contact.
                        string myAddress = dialoutUri;
                        var img = new Uri(SpotlightViewConstants.DefaultParticipantImageUri, UriKind.Absolute);
                        contactDetails = ContactBuilder.BuildContact(string.Empty, string.Empty, string.Empty, img);
                        var contact = contactDetails as Contact;
                        contact.ContactAddresses.Add(ContactAddressType.Sip, ContactAddressSubtype.Work, myAddress, myAddress);
                        contact.CompleteAddressDataUpdate();
                    }
                }

                // The session is known to be established here, so
                // DropContactIntoActiveSpotlightSession's non-null check passes and the contact
                // joins the carousel.
                DropContactIntoActiveSpotlightSession(this.SpotlightSessionInMainPosition, dialoutUri, contactDetails, SpotlightParticipantAddedTriggerType.DialPadAdded);
            }
        }
        #endregion

        // event handling functions
        #region event handling functions
        internal void ProcessSessionStateChangeNotification(object sender, Flare.SessionService.CustomEventArgs.SessionStatusEventArgs e)
        {
            ModeratorControlViewModel moderatorControl = null;
            // Routes the new state to the session's moderator control; sessions without one are
            // ignored.
            if (AssociatedModeratorControls.TryGetValue(e.Session, out moderatorControl))
            {
                moderatorControl.ProcessSessionStateChangeNotify(e.CurrentState);
            }
        }

        internal void ConferenceUpdatedEventHandler(Flare.SessionService.CustomEventArgs.ConferenceEventArgs e)
        {
            ModeratorControlViewModel moderatorControl = null;
            // Forwards the conference and its changed properties to that conference's moderator
            // control, if it has one.
            if (AssociatedModeratorControls.TryGetValue(e.Session, out moderatorControl))
            {
                moderatorControl.ProcessConferenceUpdated(e.Session, e.ModifiedProperties);
            }
        }

        internal void ConferenceParticipantUpdatedEventHandler(Flare.SessionService.CustomEventArgs.ConferenceParticipantEventArgs e)
        {
            ModeratorControlViewModel moderatorControl = null;
            if (AssociatedModeratorControls.TryGetValue(e.Session, out moderatorControl))
            {
                // The modified properties are copied into a list before they reach the control.
                moderatorControl.ProcessConferenceParticipantUpdated(e.Participant, e.ModifiedProperties.ToList());
            }
        }

        /// <summary>
        /// Raised by CallClickedEventHandler after a dialled address has been added to a carousel
        /// with no network session, asking listeners to start one in the given calling mode.
        /// </summary>
        public delegate void InitiateSessionUsingCallingModeDelegate(Flare.Framework.Enums.CallingMode callingMode);
        public event InitiateSessionUsingCallingModeDelegate InitiateSessionUsingCallingModeRequestEvent;
        #endregion
    }
}
