using System.ComponentModel;
using System.Linq;
using SpotlightView.ViewModels;
using SpotlightView.WebCollab;
using Framework.Base;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.LoginService.Interfaces;
using Flare.SessionService.Interfaces;


namespace SpotlightView.CustomControl.Channel_Buttons
{
    /// <summary>
    /// This ViewModel represents the channel buttons row in Flare
    /// </summary>
    public class ChannelButtonsViewModel : ViewModelBase
    {

        public ChannelButtonsViewModel()
        {
            // Runs before any dependency is set, so every input is still null and the state starts
            // as UnknownOrError with the button not clickable.
            UpdateValues();
        }

        /// <summary>
        /// A reference to the Flare root panel view model object.
        /// Provide a reference to the main Flare or Flare Communicator view model
        /// here to enable it to transmit its state to the ChannelButton's view model
        /// </summary>	
        private SpotlightRootPanelViewModel spotlightRootPanelViewModel;
        public SpotlightRootPanelViewModel SpotlightRootPanelViewModel
        {
            get {return spotlightRootPanelViewModel; }
            set {             
                // The equality guard skips a redundant unsubscribe, resubscribe and recalculation
                // when the same instance is assigned again.
                if (spotlightRootPanelViewModel != value) {
                    // Unhooking the old model first stops a replaced root panel model from still
                    // triggering recalculations on this view model.
                    if (spotlightRootPanelViewModel != null) {  //unregister
                        spotlightRootPanelViewModel.PropertyChanged -= rootPanelModel_PropertyChanged;
                    }

                    spotlightRootPanelViewModel = value;

                    if (spotlightRootPanelViewModel != null) {   //re-register
                        spotlightRootPanelViewModel.PropertyChanged += rootPanelModel_PropertyChanged;
                    }

                    UpdateValues();   
                }
            }
        }


        /// <summary>
        /// A reference to the Flare full screen window for this spotlight session,
        /// unless this ViewModel belongs to the Flare Communicator.
        /// We access properties both of the ViewModel and of the View layer.
        /// </summary>

        private SpotlightRootPanel spotlightRootPanel;
        public SpotlightRootPanel SpotlightRootPanel {
            get { return spotlightRootPanel; }
            set {
                // No event subscription is made here, so later changes inside the panel only show
                // up through the other sources or through
                // SomethingChangedWhichIsNotTrackedByAModelObject.
                if (spotlightRootPanel != value) {
                    spotlightRootPanel = value;

                    UpdateValues(); 
                }
            }
        }

        
        /// <summary>
        /// A reference to the WebCollab Controller.
        /// Provide a reference to the WebCollab Controller here to let it transmit its state
        /// to the ChannelButton's view model
        /// </summary>
        private WebCollabController webCollab;
        public WebCollabController WebCollab {
            get { return webCollab; }
            set {             
                if (webCollab != value) {
                    if (webCollab != null) {  //unregister
                        webCollab.PropertyChanged -= webCollab_PropertyChanged;
                    }

                    webCollab = value;

                    if (webCollab != null) {   //re-register
                        webCollab.PropertyChanged += webCollab_PropertyChanged;
                    }

                    UpdateValues();   
                }
            }
        }

        /// <summary>
        /// A reference to the Config Service.
        /// Provide a reference to the Configuration Service View Model here to let it transmit its state
        /// to the ChannelButton's view model
        /// </summary>
        private IConfigurationService configService;
        public IConfigurationService ConfigService {
            get { return configService; }
            set {             
                if (configService != value) {
                    if (configService != null) {  //unregister
                        configService.SettingUpdated -= configService_SettingUpdated;
                    }

                    configService = value;

                    if (configService != null) {   //re-register
                        configService.SettingUpdated += configService_SettingUpdated;
                    }

                    UpdateValues();   
                }
            }
        }



        /// <summary>
        /// A reference to the LoginServie
        /// Provide a reference to the Login Service here to let it transmit its state
        /// to the ChannelButton's View Model
        /// </summary>
        private ILoginService loginService;
        public ILoginService LoginService
        {
            get { return loginService; }
            set {
                // Unlike the other setters there is no equality guard, so assigning the same
                // service unsubscribes and resubscribes it, which keeps exactly one handler
                // attached.
                if (loginService != null) {  //unregister
                    loginService.LoginStatusChanged -= loginService_LoginStatusChanged;
                }
                
                // The recalculation below refreshes IsLoggedIn from the newly assigned service.
                loginService = value;
                
                if (loginService != null) {   //re-register
                    loginService.LoginStatusChanged += loginService_LoginStatusChanged;
                }

                UpdateValues();
            }
        }

        /// <summary>
        /// The details about the state the Collab button is in.
        /// Public method - read only
        /// </summary>
        private CollabButtonState collabButtonState = CollabButtonState.UnknownOrError;
        public CollabButtonState CollabButtonState
        {
            get {
                return collabButtonState;
            }

            private set {
                // The change check limits notifications to real transitions, so bound views are
                // not refreshed on every recalculation.
                if (collabButtonState != value) {
                    collabButtonState = value;
                    NotifyOfPropertyChanged(() => this.CollabButtonState);
                }
            }
        }
        #region CollabButtonState
        /// <summary>
        /// Whether the Collab button is clickable, and thus whether
        /// it should be 'lit up'
        /// </summary>
        private bool collabButtonClickable;

        

        /// <summary>
        /// Whether web collaboration is supported for calls at all
        /// </summary>
        private bool collab_SupportedForSomeCalls = true;

        /// <summary>
        /// Is the Collab Button clickable/ 'lit up'?
        /// </summary>
        public bool isCollabButtonClickable
        {
            get
            {
                return collabButtonClickable;
            }

            private set
            {
                if (collabButtonClickable != value)
                {
                    collabButtonClickable = value;
                    // The inverted property is notified too, because bindings to
                    // CollabButtonNotClickable would otherwise go stale.
                    NotifyOfPropertyChanged(() => isCollabButtonClickable);
                    NotifyOfPropertyChanged(() => CollabButtonNotClickable);
                }
            }
        }

        /// <summary>
        /// Is the Collab Button clickable/ 'lit up'?
        /// Setter method is provided only so that bool buttons can both get
        /// and set this value through their 'IsClickable' attribute.
        /// </summary>
        public bool CollabButtonNotClickable 
        {
            get { return !isCollabButtonClickable; }
            // Writing the inverse feeds the private setter, so a bound button toggling this flag
            // also raises both change notifications.
            set { isCollabButtonClickable = !value; }
        }
        #endregion

        /// <summary>
        /// Detects whether this user is a Flare Experience user
        /// </summary>
        public bool IsFlareExperience
        {
            get
            {
                // Returns false while no root panel model is set, so the Experience-only state
                // stays off until one is assigned.
                return (SpotlightRootPanelViewModel != null && 
                    SpotlightRootPanelViewModel.FlareVariant == Flare.FlarePolicy.Enums.ApplicationVariant.Experience);
            }
        }

        /// <summary>
        /// Detects whether this user is part of the Flare Communicator
        /// </summary>
        public bool IsFlareCommunicator
        {
            get
            {
                return (SpotlightRootPanelViewModel != null &&
                    SpotlightRootPanelViewModel.FlareVariant == Flare.FlarePolicy.Enums.ApplicationVariant.Communicator);
            }
        }
        #region IsLoggedIn
        /// <summary>
        /// keeps track of whether the user is logged-in or not
        /// </summary>
        private bool isLoggedIn;
        /// <summary>
        /// read-only
        /// </summary>
        public bool IsLoggedIn {
            get {
                return isLoggedIn;
            }

            private set {
                if (isLoggedIn != value) {
                    isLoggedIn = value;
                    NotifyOfPropertyChanged(() => IsLoggedIn);
                }
            }
        }
        #endregion

        #region IsFlareExperienceAndLoggedIn
        /// <summary>
        /// Detects whether this user is a Logged in FLARE experience user.
        /// </summary>
        
        private bool isFlareExperienceAndLoggedIn;
        /// <summary>
        /// read-only
        /// </summary>
        public bool IsFlareExperienceAndLoggedIn {
            get {
                return isFlareExperienceAndLoggedIn;
            }

            private set {
                if (isFlareExperienceAndLoggedIn != value) {
                    isFlareExperienceAndLoggedIn = value;
                    NotifyOfPropertyChanged(() => IsFlareExperienceAndLoggedIn);
                }
            }
        }
        #endregion

        void rootPanelModel_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            UpdateValues();
        }

        void webCollab_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            UpdateValues();
        }

        void configService_SettingUpdated(object sender, Flare.ConfigurationService.CustomEventArgs.SettingUpdatedEventArgs e) {
            UpdateValues();
        }

        void loginService_LoginStatusChanged(object sender, Flare.LoginService.CustomEventArgs.LoginStatusEventArgs e) 
        {
            UpdateValues();
        }
                   
        /// <summary>
        /// Lets callers request a recalculation when something changed that is not tracked by a model object.
        /// This function will recalculate based on the ChannelButtonsViewModel's own parameter's state values only.
        /// </summary>
        public void SomethingChangedWhichIsNotTrackedByAModelObject()
        {
            UpdateValues();
        }
 
        /// <summary>
        /// Call whenever something has changed, and recalculate models values from model objects' data members
        /// </summary>
        private void UpdateValues()
        {
            // With no login service, the user counts as logged out.
            IsLoggedIn = (loginService != null) ? loginService.IsLoggedIn : false;
            // This must follow the IsLoggedIn update above, because it reads the freshly assigned
            // value.
            IsFlareExperienceAndLoggedIn = IsFlareExperience && IsLoggedIn;
               
            CollabButtonState collabButtonState = CalculateCollabButtonState();
            // The state is stored before clickability is derived, so the state notification fires
            // before the clickability notifications.
            this.CollabButtonState = collabButtonState;

            // ConfigMissing stays clickable so a click can still reach the collaboration flow
            // while the conference factory setting is empty; AlreadyOpenAnotherSpotlight and every
            // other state leave the button dark.
            isCollabButtonClickable = (
                collabButtonState == CollabButtonState.ReadyToOpenCollaboration ||
                collabButtonState == CollabButtonState.AlreadyOpenThisSpotlight || 
                collabButtonState == CollabButtonState.ConfigMissing); // condition is still true when someone wants to open a web-collaboration
        }

        /// <summary>
        /// This method knows how to calculate the CollabButtonState from the other Spotligt Root Window model values.
        /// </summary>
        /// <returns>CollabButtonState object</returns>
        private CollabButtonState CalculateCollabButtonState() {
            // This check comes first, so the Communicator variant reports ClientNotSupported even
            // when the panel, panel model or controller has not been set yet.
            if (IsFlareCommunicator) {
                return CollabButtonState.ClientNotSupported; //the root purpose of this state
            } else if(spotlightRootPanelViewModel == null || spotlightRootPanel == null || webCollab == null) {
                return CollabButtonState.UnknownOrError; //another state to remember the variables set so far
            } else if (!collab_SupportedForSomeCalls) {
                return CollabButtonState.GloballyNotSupported; 
            } else {
                //first evaluate boolean parameters, and name them after meaningful boolean variables names
                SpotlightSession activeSpotlightSession = spotlightRootPanelViewModel.SpotlightSessionInMainPosition;
                // With no collaboration window this is null. When the focused call is also null,
                // the comparison further down can match and report AlreadyOpenThisSpotlight.
                SpotlightSession webCollabSession = (webCollab.CollaborationWindow != null) ? webCollab.CollaborationWindow.Session : null;
                #region const bool variables
                IFlareSession activeSession = (activeSpotlightSession != null) ? activeSpotlightSession.NetworkSession : null;
                bool sessionExists = (activeSession != null);
                
                var collab_extension = (configService != null) ? 
                        configService.GetSettingByName("ConferenceFactoryURI") : null;

                // A missing setting and a blank one, such as whitespace only, are both treated as
                // missing configuration.
                bool ipoCollabConfigIsMissing = (collab_extension == null || string.IsNullOrWhiteSpace(collab_extension.stringValue));
                #endregion

                //and then check state by evaluating boolean parameters instead of direct object references and enums:
                if (webCollab.IsWindowOpen) {
                    if (activeSpotlightSession == webCollabSession) {
                        return CollabButtonState.AlreadyOpenThisSpotlight;
                    } else {
                        return CollabButtonState.AlreadyOpenAnotherSpotlight;
                    }
                } else if (sessionExists) { //since not alrady open for the active spotlight session, let's first see if there is an active session
                    if (activeSession is ITwoPartySession) { 
                        // A bridged two-party call that is not off hook cannot be promoted, so
                        // this runs before the configuration check.
                        if (activeSession is IBridgedSession && (!((IBridgedSession)activeSession).IsOffHook)) {
                             return CollabButtonState.SessionNotSupported;
                        }

                        // Missing configuration is reported before the promotion checks, so the
                        // button stays clickable even for calls that could not be promoted.
                        if (ipoCollabConfigIsMissing) { 
                            return CollabButtonState.ConfigMissing;
                        } else {
                            if (spotlightRootPanel.CanPromoteToConference(activeSession)) {
                                return CollabButtonState.ReadyToOpenCollaboration; 
                            } else {
                                // When a call cannot be promoted yet but a bridging or escalation
                                // is already under way, it reports NotReadyYet rather than
                                // SessionNotSupported.
                                if (PromoteToConferenceInProgress(activeSession)) {
                                    return CollabButtonState.NotReadyYet;
                                } else {
                                    return CollabButtonState.SessionNotSupported;
                                }
                            }
                        }
                    } else if (activeSession is IAacConference) {
                        // A locally moderated conference waits for its web conference address;
                        // when the user is not the moderator, collaboration is only offered once
                        // the web conference is active.
                        if (((IAacConference)activeSession).IsLocallyModerated) {
                            if (activeSession is IAacConference && ((IAacConference)activeSession).WebConferenceUri == null) {
                                return CollabButtonState.NotReadyYet;
                            } else {
                                return CollabButtonState.ReadyToOpenCollaboration; //shouldn't happen
                            }
                        } else {
                            if (!((IAacConference)activeSession).IsWebConferenceActive) {
                                return CollabButtonState.NotModeratorAndNotInvited;
                            } else {
                                return CollabButtonState.ReadyToOpenCollaboration;
                            }
                        }

                    } else if (activeSession is ICMConference) {
                        return CollabButtonState.SessionNotSupported;
                    } else {
                        return CollabButtonState.UnknownOrError; //shouldn't happen
                    }
                } else { //since no session exists or no session is in the main position 
                    // This is reached when nothing is in the main position or the call in focus
                    // has no network session.
                    return CollabButtonState.NoActiveCall;
                }

            }
        }
        
        /// <summary>
        /// Figures out whether (promote to) conference is in progress
        /// </summary>
        /// <param name="session"></param>
        /// <returns></returns>
        private bool PromoteToConferenceInProgress(IFlareSession session)
        {
            // A null or non-two-party session counts as not in progress, so callers need no type
            // check of their own.
            if (session == null || !(session is ITwoPartySession))
            {
                return false;
            }

            ITwoPartySession twoPartySession = session as ITwoPartySession;
            // Either a bridging transition or an escalation of the two-party call counts as a
            // promotion in progress.
            return session.CurrentState == Flare.SessionService.Enums.SessionState.BridgingTransition || twoPartySession.IsBeingEscalated;
        }
    }
}
