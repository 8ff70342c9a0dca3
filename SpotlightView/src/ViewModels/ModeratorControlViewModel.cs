/*
 * Backs a moderator control panel for one network session: it exposes bindable flags for which
 * buttons are enabled and which toggles are on, plus commands the panel invokes. The commands read
 * the current selection from the spotlight view model, record the request type (and sometimes the
 * target participant ids) on the request/response controller, raise the in-progress mask and send
 * the request through the session service. Outside notifications (carousel selection, mute
 * changes, participant exits, conference and participant updates, session state) feed back in and
 * recompute the flags. SessionService and SpotlightSessionReference must be assigned before
 * commands run, and FadeInModeratorControl followed by ActivateControls sets up the panel for a
 * session. The messageBox and confirmationBox fields are shared between the commands that open
 * dialogs and the methods that force those dialogs shut.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using CustomControls;
using Framework.Base;
using Flare.Framework.Core;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Interfaces;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Events;
using SpotlightView.CustomControl;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.MessageWindow;
using SpotlightView.Enums;
using ILogger = Flare.Framework.Interfaces.ILogger;
using SpotlightView.Properties;

namespace SpotlightView.ViewModels
{
    /// <summary>
    /// Holds panel state only; the request/response controller it creates in the constructor
    /// receives this instance and tracks the outstanding request.
    /// </summary>
    public class ModeratorControlViewModel : ViewModelBase
    {
        #region Delegates and Events

        /// <summary>
        /// Raised by AddParticipantCommand with the dialing mode (Video or DialPad) and the
        /// session; it is invoked without a null check, so a handler must be attached before that
        /// command runs.
        /// </summary>
        public event EventHandler<DataEventArgs<Tuple<DialingMode, IFlareSession>>> FadeInKeyPadRequestEvent;

        #endregion Delegates and Events

        #region Fields

        /// <summary>
        /// Holds the mute or promote dialog while it is open, and is null otherwise.
        /// ApplyNoParticipantSelectedButtonState and FadeOutModeratorControl close it and null the
        /// field; MuteCommand checks for that null after ShowDialog returns to learn that its
        /// dialog was closed from outside.
        /// </summary>
        private CustomControls.FlareMessageBox messageBox = null;

        // Logger
        private Flare.Framework.Interfaces.ILogger logger = null;

        // Associated Network Session
        private IFlareSession associatedNetworkSession = null;

        /// <summary>
        /// Every request command sends through this service; it is assigned through the
        /// SessionService property.
        /// </summary>
        private ISessionService sessionService = null;
        /// <summary>
        /// Set through SpotlightSessionReference; PromoteCommand reads its NetworkSession to decide
        /// whether to append the web-conference warning.
        /// </summary>
        private SpotlightSession spotlightSession = null;
        /// <summary>
        /// Captured from the spotlight session's state machine controller; it is the source of
        /// every selected node and selected conference participant list used here.
        /// </summary>
        private SpotlightView.CustomControl.SpotlightViewModel spotlightViewModel = null;

        //This bool property indicates whether the in progress mask should be displayed on top of the Moderator Control Panel.
        private bool doShowInProgressMask = false;

        /// <summary>
        /// Holds the destroy-conference confirmation while it is open, so FadeOutModeratorControl
        /// can close it.
        /// </summary>
        private CustomControls.FlareMessageBox confirmationBox = null;
        /// <summary>
        /// Created once with this view model; each request command writes ActiveRequest to it
        /// before sending, and ProcessResponseStatusNotification forwards responses to it.
        /// </summary>
        private readonly ModeratorControlRequestResponseController requestResponseController;
        /// <summary>
        /// Backing fields for the bindable flags below; all start false except
        /// canEnableActiveTalker, isActiveTalkerOn and the spotlight-tab flags.
        /// </summary>
        private bool isVisible = false;
        private bool canShowModeratorControl = false;
        private bool canGetInfo = false;
        private bool canSelectAll = false;
        private bool canDeselectAll = false;
        private bool canExtend = false;
        private bool canMute = false;
        private bool canDropParticipant = false;
        private bool canPromote = false;
        private bool canMakePresenter = false;
        private bool canClear = false;
        private bool canLecture = false;
        private bool canLockCall = false;
        private bool canMakeVideoCall = false;
        private bool canMuteAll = false;
        private bool canUnMuteAll = false;
        private bool canContinue = false;
        private bool canDestroyConference = false;
        private bool canAddParticipant = false;
        /// <summary>
        /// Starts true so ActiveTalkerCommand can execute until ActivateControls clears it for a
        /// null, two-party, bridged or CM session.
        /// </summary>
        private bool canEnableActiveTalker = true;

        private bool canSetEntryTone = false;
        private bool canShowExtendedControls = false;
        private bool cannotShowExtendedControls = false;
        private bool isPresenterOn = false;
        private bool isMuteOn = false;
        private bool isDestroyOn = false;
        /// <summary>
        /// Starts true together with canEnableActiveTalker, so the active-talker toggle begins on.
        /// </summary>
        private bool isActiveTalkerOn = true;
        private bool isSetEntryOn = false;
        private bool isLectureOn = false;
        private bool isLockCallOn = false;
        private bool isMakeVideoCallOn = false;
        private bool isContinueOn = false;
        //Hide the Record Button for Web Collaboration Session
        //Actually meant for Video Record procedures. Not Enabled
        private bool isRecord = false;

        private bool canRecordPause = false;
        private bool canRecordStop = false;
        /// <summary>
        /// Default tab layout: the spotlight tab is visible and selectable and the moderator tab is
        /// hidden; SwitchTab rewrites all five tab fields.
        /// </summary>
        private bool isSpotlightControlsTabVisible = true;
        private bool isModeratorControlsTabVisible = false;
        private bool canSpotlightControlsTab = true;
        private bool canModeratorControlsTab = false;
        private bool isDisableTab = false;
        /// <summary>
        /// SwitchTab clears both of these on every call.
        /// </summary>
        private bool canLess = false;
        private bool canMore = false;
        #region Commands
        /// <summary>
        /// Each command is created lazily on first access and then cached, so every binding gets
        /// the same instance.
        /// </summary>
        private RelayCommand addParticipantCommand;
        private RelayCommand closeCommand;
        private RelayCommand lessCommand;
        private RelayCommand moreCommand;
        private RelayCommand entryToneCommand;
        private RelayCommand lectureCommand;
        private RelayCommand lockCallCommand;
        private RelayCommand continuationCommand;
        private RelayCommand muteCommand;
        private RelayCommand promoteCommand;
        private RelayCommand makePresenterCommand;
        private RelayCommand dropCommand;
        private RelayCommand selectAllCommand;
        private RelayCommand deSelectAllCommand;
        private RelayCommand silenceAllCommand;
        private RelayCommand unSilenceAllCommand;
        private RelayCommand spotlightTabCommand;
        private RelayCommand moderatorTabCommand;
        private RelayCommand destroyCommand;
        private RelayCommand activeTalkerCommand;

        #endregion Commands

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only the controller is created here; the logger, session service, spotlight session and
        /// associated session are all assigned later by the owner.
        /// </summary>
        public ModeratorControlViewModel()
        {
            requestResponseController = new ModeratorControlRequestResponseController(this);
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// The first non-null logger assigned is kept; later assignments are ignored while a logger
        /// is set.
        /// </summary>
        public Flare.Framework.Interfaces.ILogger FlareLogger
        {
            set
            {
                if (logger == null)
                {
                    logger = value;
                }
            }
            get
            {
                return logger;
            }
        }

        /// <summary>
        /// Changed only by FadeInModeratorControl and FadeOutModeratorControl.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            private set
            {
                if (isVisible != value)
                {
                    isVisible = value;
                    NotifyOfPropertyChanged(() => IsVisible);
                }
            }
        }

        /// <summary>
        /// Like most flags here, this raises a change notification only when the value actually
        /// changes, so repeated recomputation does not flood the bindings.
        /// </summary>
        public bool CanShowModeratorControl
        {
            get { return canShowModeratorControl; }
            private set
            {
                if (canShowModeratorControl != value)
                {
                    canShowModeratorControl = value;
                    NotifyOfPropertyChanged(() => CanShowModeratorControl);
                }
            }
        }

        public bool CanGetInfo
        {
            get { return canGetInfo; }
            private set
            {
                if (canGetInfo != value)
                {
                    canGetInfo = value;
                    NotifyOfPropertyChanged(() => CanGetInfo);
                }
            }
        }

        public bool CanSelectAll
        {
            get { return canSelectAll; }
            private set
            {
                if (canSelectAll != value)
                {
                    canSelectAll = value;
                    NotifyOfPropertyChanged(() => CanSelectAll);
                }
            }
        }

        public bool CanDeselectAll
        {
            get { return canDeselectAll; }
            private set
            {
                if (canDeselectAll != value)
                {
                    canDeselectAll = value;
                    NotifyOfPropertyChanged(() => CanDeselectAll);
                }
            }
        }

        public bool CanExtend
        {
            get { return canExtend; }
            private set
            {
                if (canExtend != value)
                {
                    canExtend = value;
                    NotifyOfPropertyChanged(() => CanExtend);
                }
            }
        }

        public bool CanMute
        {
            get { return canMute; }
            private set
            {
                if (canMute != value)
                {
                    canMute = value;
                    NotifyOfPropertyChanged(() => CanMute);
                }
            }
        }

        public bool CanDropParticipant
        {
            get { return canDropParticipant; }
            private set
            {
                if (canDropParticipant != value)
                {
                    canDropParticipant = value;
                    NotifyOfPropertyChanged(() => CanDropParticipant);
                }
            }
        }

        public bool CanPromote
        {
            get { return canPromote; }
            private set
            {
                if (canPromote != value)
                {
                    canPromote = value;
                    NotifyOfPropertyChanged(() => CanPromote);
                }
            }
        }

        public bool CanMakePresenter
        {
            get { return canMakePresenter; }
            private set
            {
                if (canMakePresenter != value)
                {
                    canMakePresenter = value;
                    NotifyOfPropertyChanged(() => CanMakePresenter);
                }
            }
        }

        public bool CanClear
        {
            get { return canClear; }
            private set
            {
                if (canClear != value)
                {
                    canClear = value;
                    NotifyOfPropertyChanged(() => CanClear);
                }
            }
        }

        public bool CanLecture
        {
            get { return canLecture; }
            private set
            {
                if (canLecture != value)
                {
                    canLecture = value;
                    NotifyOfPropertyChanged(() => CanLecture);
                }
            }
        }

        public bool CanLockCall
        {
            get { return canLockCall; }
            private set
            {
                if (canLockCall != value)
                {
                    canLockCall = value;
                    NotifyOfPropertyChanged(() => CanLockCall);
                }
            }
        }

        public bool CanMakeVideoCall
        {
            get { return canMakeVideoCall; }
            private set
            {
                if (canMakeVideoCall != value)
                {
                    canMakeVideoCall = value;
                    NotifyOfPropertyChanged(() => CanMakeVideoCall);
                }
            }
        }

        public bool CanMuteAll
        {
            get { return canMuteAll; }
            private set
            {
                if (canMuteAll != value)
                {
                    canMuteAll = value;
                    NotifyOfPropertyChanged(() => CanMuteAll);
                }
            }
        }

        public bool CanUnMuteAll
        {
            get { return canUnMuteAll; }
            private set
            {
                if (canUnMuteAll != value)
                {
                    canUnMuteAll = value;
                    NotifyOfPropertyChanged(() => CanUnMuteAll);
                }
            }
        }

        public bool CanContinue
        {
            get { return canContinue; }
            private set
            {
                if (canContinue != value)
                {
                    canContinue = value;
                    NotifyOfPropertyChanged(() => CanContinue);
                }
            }
        }

        public bool CanDestroyConference
        {
            get { return canDestroyConference; }
            private set
            {
                if (canDestroyConference != value)
                {
                    canDestroyConference = value;
                    NotifyOfPropertyChanged(() => CanDestroyConference);
                }
            }
        }

        public bool CanAddParticipant
        {
            get { return canAddParticipant; }
            private set
            {
                if (canAddParticipant != value)
                {
                    canAddParticipant = value;
                    NotifyOfPropertyChanged(() => CanAddParticipant);
                }
            }
        }

        public bool CanSetEntryTone
        {
            get { return canSetEntryTone; }
            private set
            {
                if (canSetEntryTone != value)
                {
                    canSetEntryTone = value;
                    NotifyOfPropertyChanged(() => CanSetEntryTone);
                }
            }
        }

        public bool CanShowExtendedControls
        {
            get { return canShowExtendedControls; }
            private set
            {
                if (canShowExtendedControls != value)
                {
                    canShowExtendedControls = value;
                    NotifyOfPropertyChanged(() => CanShowExtendedControls);
                }
            }
        }

        public bool CannotShowExtendedControls
        {
            get { return cannotShowExtendedControls; }
            private set
            {
                if (cannotShowExtendedControls != value)
                {
                    cannotShowExtendedControls = value;
                    NotifyOfPropertyChanged(() => CannotShowExtendedControls);
                }
            }
        }

        /// <summary>
        /// Written by DetermineButtonState, ProcessConferenceParticipantUpdated and
        /// ResetModeratorControl as well as by the binding.
        /// </summary>
        public bool IsPresenterOn
        {
            get
            {
                return isPresenterOn;
            }
            set
            {
                if (isPresenterOn != value)
                {
                    isPresenterOn = value;
                    NotifyOfPropertyChanged(() => IsPresenterOn);
                }
            }
        }

        public bool IsMuteOn
        {
            get
            {
                return isMuteOn;
            }
            set
            {
                if (isMuteOn != value)
                {
                    isMuteOn = value;
                    NotifyOfPropertyChanged(() => IsMuteOn);
                }
            }
        }

        public bool IsDestroyOn
        {
            get
            {
                return isDestroyOn;
            }
            set
            {
                if (isDestroyOn != value)
                {
                    isDestroyOn = value;
                    NotifyOfPropertyChanged(() => IsDestroyOn);
                }
            }
        }

        public bool IsSetEntryOn
        {
            get
            {
                return isSetEntryOn;
            }
            set
            {
                if (isSetEntryOn != value)
                {
                    isSetEntryOn = value;
                    NotifyOfPropertyChanged(() => IsSetEntryOn);
                }
            }
        }

        /// <summary>
        /// Changing the flag reruns DetermineButtonState before notifying, so CanMuteAll and
        /// CanUnMuteAll follow lecture mode. For a conference session that call reads the spotlight
        /// view model, so SpotlightSessionReference has to be set before this flag changes.
        /// </summary>
        public bool IsLectureOn
        {
            get
            {
                return isLectureOn;
            }
            set
            {
                if (isLectureOn != value)
                {
                    isLectureOn = value;
                    DetermineButtonState();
                    NotifyOfPropertyChanged(() => IsLectureOn);
                }
            }
        }

        public bool IsLockCallOn
        {
            get
            {
                return isLockCallOn;
            }
            set
            {
                if (isLockCallOn != value)
                {
                    isLockCallOn = value;
                    NotifyOfPropertyChanged(() => IsLockCallOn);
                }
            }
        }

        public bool IsMakeVideoCallOn
        {
            get
            {
                return isMakeVideoCallOn;
            }
            set
            {
                if (isMakeVideoCallOn != value)
                {
                    isMakeVideoCallOn = value;
                    NotifyOfPropertyChanged(() => IsMakeVideoCallOn);
                }
            }
        }

        public bool IsContinueOn
        {
            get
            {
                return isContinueOn;
            }
            set
            {
                if (isContinueOn != value)
                {
                    isContinueOn = value;
                    NotifyOfPropertyChanged(() => IsContinueOn);
                }
            }
        }

        /// <summary>
        /// Serves as the canExecute predicate of ActiveTalkerCommand.
        /// </summary>
        public bool CanEnableActiveTalker
        {
            get { return canEnableActiveTalker; }
            set
            {
                if (canEnableActiveTalker != value)
                {
                    canEnableActiveTalker = value;
                    NotifyOfPropertyChanged(() => CanEnableActiveTalker);
                }
            }
        }
        /// <summary>
        /// ActiveTalkerCommand copies the value this holds when the command executes to the
        /// spotlight view model's active-talker label flag.
        /// </summary>
        public bool IsActiveTalkerOn
        {
            get
            {
                return isActiveTalkerOn;
            }

            set
            {
                if (isActiveTalkerOn != value)
                {
                    isActiveTalkerOn = value;
                    NotifyOfPropertyChanged(() => IsActiveTalkerOn);
                }
            }
        }

        /// <summary>
        /// Unlike the flags above, this notifies on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsRecord
        {
            get
            {
                return isRecord;
            }
            set
            {
                //Hide the Record Button for Web Collaboration Session
                //Actually meant for Video Record procedures. Not Enabled
                isRecord = value;
                NotifyOfPropertyChanged(() => IsRecord);
            }
        }

        public bool CanRecordPause
        {
            get { return canRecordPause; }
            private set
            {
                //Hide the Record Button for Web Collaboration Session
                //Actually meant for Video Record procedures. Not Enabled
                canRecordPause = value;
                NotifyOfPropertyChanged(() => CanRecordPause);
            }
        }

        public bool CanRecordStop
        {
            get { return canRecordStop; }
            private set
            {
                //Hide the Record Button for Web Collaboration Session
                //Actually meant for Video Record procedures. Not Enabled
                canRecordStop = value;
                NotifyOfPropertyChanged(() => CanRecordStop);
            }
        }

        /// <summary>
        /// The tab, less and more setters notify on every assignment, so each SwitchTab call
        /// re-raises all of their notifications.
        /// </summary>
        public bool IsModeratorControlsTabVisible
        {
            get { return isModeratorControlsTabVisible; }
            private set
            {
                isModeratorControlsTabVisible = value;
                NotifyOfPropertyChanged(() => IsModeratorControlsTabVisible);
            }
        }

        public bool IsSpotlightControlsTabVisible
        {
            get { return isSpotlightControlsTabVisible; }
            private set
            {
                isSpotlightControlsTabVisible = value;
                NotifyOfPropertyChanged(() => IsSpotlightControlsTabVisible);
            }
        }

        public bool CanSpotlightControlsTab
        {
            get { return canSpotlightControlsTab; }
            private set
            {
                canSpotlightControlsTab = value;
                NotifyOfPropertyChanged(() => CanSpotlightControlsTab);
            }
        }

        public bool CanModeratorControlsTab
        {
            get { return canModeratorControlsTab; }
            private set
            {
                canModeratorControlsTab = value;
                NotifyOfPropertyChanged(() => CanModeratorControlsTab);
            }
        }

        public bool IsDisableTab
        {
            get { return isDisableTab; }
            private set
            {
                isDisableTab = value;
                NotifyOfPropertyChanged(() => IsDisableTab);
            }
        }

        public bool CanLess
        {
            get { return canLess; }
            private set
            {
                canLess = value;
                NotifyOfPropertyChanged(() => CanLess);
            }
        }

        public bool CanMore
        {
            get { return canMore; }
            private set
            {
                canMore = value;
                NotifyOfPropertyChanged(() => CanMore);
            }
        }

        /// <summary>
        /// Every request command sets this true before or right after sending. Within this class,
        /// only ResetModeratorControl and the failed promote path clear it.
        /// </summary>
        public bool DoShowInProgressMask
        {
            get
            {
                return doShowInProgressMask;
            }
            set
            {
                if (doShowInProgressMask != value)
                {
                    doShowInProgressMask = value;
                    NotifyOfPropertyChanged(() => DoShowInProgressMask);
                }
            }
        }

        /// <summary>
        /// Assigning a conference copies its lecture, lock, continuation and entry/exit tone states
        /// into the toggle flags. The lecture copy can rerun DetermineButtonState, which reads the
        /// newly stored session. Assigning another session type or null leaves the four toggles as
        /// they were.
        /// </summary>
        internal IFlareSession AssociatedNetworkSession
        {
            set
            {
                associatedNetworkSession = value;
                if (associatedNetworkSession != null
                    && associatedNetworkSession is IAacConference)
                {
                    this.IsLectureOn = ((IAacConference)associatedNetworkSession).IsLectureModeOn;
                    this.IsLockCallOn = ((IAacConference)associatedNetworkSession).IsLocked;
                    this.IsContinueOn = ((IAacConference)associatedNetworkSession).ContinueAfterModeratorHangup;
                    this.IsSetEntryOn = ((IAacConference)associatedNetworkSession).IsEntryExitTonesOn;
                }
            }
            get
            {
                return associatedNetworkSession;
            }
        }

        /// <summary>
        /// Read-only access to the controller created in the constructor.
        /// </summary>
        private ModeratorControlRequestResponseController RequestResponseController
        {
            get
            {
                return requestResponseController;
            }
        }

        #endregion Properties

        #region Private methods

        /// <summary>
        /// Recomputes the participant-level buttons from the current selection, only when the
        /// session is a conference. Example: two selected, A with audio and muted, B without audio
        /// gives CanMute true (A has audio), IsMuteOn true (A is the only one with audio and is
        /// muted), CanDropParticipant true, and CanPromote and CanMakePresenter false (more than
        /// one selected).
        /// </summary>
        private void DetermineButtonState()
        {
            if (AssociatedNetworkSession != null && AssociatedNetworkSession is IAacConference)
            {
                // The selection result is cast to List because FindAll below is a List method; the
                // runtime object must be a List or the cast throws.
                List<IConferenceParticipant> selectedConferenceParticipants = (List<IConferenceParticipant>)SpotlightViewModelReference.GetSelectedConferenceParticipants(((IAacConference)AssociatedNetworkSession));
                IList<DataNode> selectedNodes = SpotlightViewModelReference.GetSelectedDataNodes();

                // True as soon as one selected participant has joined the audio.
                bool participantHasAudioPath = selectedConferenceParticipants.Any(participant => participant.HasAudioPath);
                IList<IConferenceParticipant> participantsJoinedAudio = selectedConferenceParticipants.FindAll(participant => participant.HasAudioPath);

                // disable mute all / unmute all while lecture mode is turned on
                if (IsLectureOn)
                {
                    CanMuteAll = false;
                    CanUnMuteAll = false;
                }
                else
                {
                    CanMuteAll = true;
                    CanUnMuteAll = true;
                }
                

                CanMute = participantHasAudioPath;
                // The Count check keeps IsMuteOn false when no selected participant has audio,
                // since All over an empty list would return true.
                IsMuteOn = participantsJoinedAudio != null && participantsJoinedAudio.Count > 0 && participantsJoinedAudio.All(participant => participant.IsMuted);     // All selected participants with audio must be muted to show the muted state.

                // Dropping needs only a non-empty selection, with no audio requirement.
                CanDropParticipant = selectedConferenceParticipants.Count > 0;

                // Both the participant list and the node list must have exactly one entry, so a
                // selected node with no matching conference participant blocks promotion.
                CanPromote = participantHasAudioPath && selectedConferenceParticipants.Count == 1 && selectedNodes.Count == 1;   // Only 1 participant can be promoted to Moderator and they must have joined the audio too.
                // Present Button Logic
                if (selectedConferenceParticipants.Count == 1 && selectedConferenceParticipants.First().HasJoinedWebConference)
                {
                    CanMakePresenter = true;
                    IsPresenterOn = selectedConferenceParticipants.First().IsPresenter;
                }
                else
                {
                    CanMakePresenter = false;
                    IsPresenterOn = false;
                }
            }
        }

        /// <summary>
        /// Called when the carousel reports an empty selection; for a locally moderated conference
        /// it turns off every participant action and the mute-all pair. Any mute or promote dialog
        /// still open would act on a selection that no longer exists, so it is closed and an error
        /// is queued.
        /// </summary>
        private void ApplyNoParticipantSelectedButtonState()
        {
            if (AssociatedNetworkSession != null && AssociatedNetworkSession is IAacConference)
            {
                if(((IAacConference)AssociatedNetworkSession).IsLocallyModerated)
                {
                    CanMute = false;
                    IsMuteOn = false;
                    CanMuteAll = false;
                    CanUnMuteAll = false;

                    CanPromote = false;

                    CanDropParticipant = false;

                    CanMakePresenter = false;
                    IsPresenterOn = false;
                    // Close message box if open
                    if (messageBox != null)
                    {
                        // Setting DialogResult ends the open mute or promote dialog, so its
                        // ShowDialog call returns false; clearing the field tells the command
                        // that opened it not to send its request.
                        messageBox.DialogResult = false;
                        messageBox = null;
                        // The error window is queued on the dispatcher at idle priority rather
                        // than opened inside this call, so it appears after the current work and
                        // the forced close have been processed.
                        Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SpotlightErrorMessageWindow msgWindow = new SpotlightErrorMessageWindow();
                            msgWindow.Owner = Application.Current.MainWindow;
                            msgWindow.ErrorMessageText = SpotlightView.Properties.Resources.SpotlightError_ActionCantComplete;
                            msgWindow.ShowDialog();
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                    }
                }
            }
        }

        /// <summary>
        /// The passed node list is not used; the state is recomputed from the spotlight view
        /// model's own selection.
        /// </summary>
        private void ApplyParticipantSelectionChangeButtonState(List<DataNode> currentSelectedNodes)
        {
                DetermineButtonState();
        }

        /// <summary>
        /// Sets tab visibility from the session type. A locally moderated conference shows the
        /// requested tab and keeps both selectable. A conference moderated elsewhere, a two-party,
        /// bridged or CM session forces the spotlight tab, hides and disables the moderator tab and
        /// sets IsDisableTab; CM also turns off add participant. A null or other session type
        /// changes no tab flags. Less and More are cleared in every case.
        /// </summary>
        private void SwitchTab(bool switchToModerator)
        {
            if (AssociatedNetworkSession is IAacConference)
            {
                if(((IAacConference)AssociatedNetworkSession).IsLocallyModerated)
                {
                    IsSpotlightControlsTabVisible = !switchToModerator;
                    IsModeratorControlsTabVisible = switchToModerator;
                    CanModeratorControlsTab = true;
                    CanSpotlightControlsTab = true;
                    IsDisableTab = false;
                }
                else
                {
                    IsSpotlightControlsTabVisible = true;
                    CanSpotlightControlsTab = true;
                    IsModeratorControlsTabVisible = false;
                    CanModeratorControlsTab = false;
                    IsDisableTab = true;
                }
            }
            else if (AssociatedNetworkSession is ITwoPartySession || AssociatedNetworkSession is IBridgedSession)
            {
                IsSpotlightControlsTabVisible = true;
                CanSpotlightControlsTab = true;
                IsModeratorControlsTabVisible = false;
                CanModeratorControlsTab = false;
                IsDisableTab = true;
            }
            else if (AssociatedNetworkSession is ICMConference)
            {
                IsSpotlightControlsTabVisible = true;
                CanSpotlightControlsTab = true;
                IsModeratorControlsTabVisible = false;
                CanModeratorControlsTab = false;
                IsDisableTab = true;
                CanAddParticipant = false;
            }
            CanLess = false;
            CanMore = false;
        }

        #endregion Private methods

        #region Commands

        #region Command for Add Participant

        /// <summary>
        /// Reads IsVideo on the associated session, so a session must be assigned. A video session
        /// opens the keypad in Video mode, anything else in DialPad mode, and the panel then closes
        /// itself through CloseCommand.
        /// </summary>
        public RelayCommand AddParticipantCommand
        {
            get
            {
                return addParticipantCommand ?? (addParticipantCommand = new RelayCommand(param =>
                    {
                        if (AssociatedNetworkSession.IsVideo)
                        {
                            FadeInKeyPadRequestEvent(this, new DataEventArgs<Tuple<DialingMode, IFlareSession>>(new Tuple<DialingMode, IFlareSession>(DialingMode.Video, AssociatedNetworkSession)));
                        }
                        else
                        {
                            FadeInKeyPadRequestEvent(this, new DataEventArgs<Tuple<DialingMode, IFlareSession>>(new Tuple<DialingMode, IFlareSession>(DialingMode.DialPad, AssociatedNetworkSession)));
                        }
                        CloseCommand.Execute(null);
                    }));
            }
        }

        #endregion Command for Add Participant

        #region Command for Close

        /// <summary>
        /// Delegates to FadeOutModeratorControl, so closing also cancels any open dialog.
        /// </summary>
        public RelayCommand CloseCommand
        {
            get
            {
                return closeCommand ?? (closeCommand = new RelayCommand(param =>
                {
                    FadeOutModeratorControl();
                }));
            }
        }

        #endregion Command for Close

        #region Command for Less

        /// <summary>
        /// Only hides the extended controls; FadeInModeratorControl turns them back on.
        /// </summary>
        public RelayCommand LessCommand
        {
            get
            {
                return lessCommand ?? (lessCommand = new RelayCommand(param =>
                {
                    CanShowExtendedControls = false;
                }));
            }
        }

        #endregion Command for Less

        #region Command for More

        public RelayCommand MoreCommand
        {
            get
            {
                return moreCommand ?? (moreCommand = new RelayCommand(param =>
                {
                }));
            }
        }

        #endregion Command for More

        #region Command for SelectAll

        /// <summary>
        /// After the spotlight view model changes the selection, the buttons are recomputed for
        /// conferences.
        /// </summary>
        public RelayCommand SelectAllCommand
        {
            get
            {
                return selectAllCommand ?? (selectAllCommand = new RelayCommand(param =>
                {
                    SpotlightViewModelReference.SelectAllParticipants();
                    if (AssociatedNetworkSession is IAacConference)
                    {
                        DetermineButtonState();
                    }
                }));
            }
        }

        #endregion Command for SelectAll

        #region Command for DeSelectAll

        /// <summary>
        /// Mirrors SelectAllCommand: the selection is cleared first, then the conference buttons
        /// are recomputed from the now-empty selection.
        /// </summary>
        public RelayCommand DeSelectAllCommand
        {
            get
            {
                return deSelectAllCommand ?? (deSelectAllCommand = new RelayCommand(param =>
                {
                    SpotlightViewModelReference.UnSelectAllParticipants();
                    if (AssociatedNetworkSession is IAacConference)
                    {
                        DetermineButtonState();
                    }
                }));
            }
        }

        #endregion Command for DeSelectAll

        #region Command for SilenceAll

        /// <summary>
        /// Mutes the whole conference in one request. The request type goes to the controller
        /// before sending, and the mask stays up while the request is outstanding.
        /// </summary>
        public RelayCommand SilenceAllCommand
        {
            get
            {
                return silenceAllCommand ?? (silenceAllCommand = new RelayCommand(param =>
                {
                    // For Conference Mute request we need to send a ParticipantID/Address as "all"
                    string[] temp = { "all" };

                    RequestResponseController.ActiveRequest = ModeratorControlRequestType.SilenceConference;
                    DoShowInProgressMask = true;
                    
                    SessionService.RequestConferenceMuteParticipant((IAacConference)associatedNetworkSession, temp, true);
                }));
            }
        }

        #endregion Command for SilenceAll

        #region Command for UnSilenceAll

        /// <summary>
        /// Same flow as SilenceAllCommand with the mute flag false and the unsilence request type.
        /// </summary>
        public RelayCommand UnSilenceAllCommand
        {
            get
            {
                return unSilenceAllCommand ?? (unSilenceAllCommand = new RelayCommand(param =>
                {
                    // For Conference UnMute request we need to send a ParticipantID/Address as "all"
                    string[] temp = { "all" };

                    RequestResponseController.ActiveRequest = ModeratorControlRequestType.UnsilenceConference;
                    DoShowInProgressMask = true;
                    
                    SessionService.RequestConferenceMuteParticipant((IAacConference)associatedNetworkSession, temp, false);
                }));
            }
        }

        #endregion Command for UnSilenceAll
        #region Command for EntryTone

        /// <summary>
        /// The command parameter gives the wanted state: Convert.ToBoolean turns a bool through
        /// as-is, "True"/"False" strings into their value and null into false, and throws
        /// FormatException for any other string. IsSetEntryOn is not changed here;
        /// ProcessConferenceUpdated sets it when the conference reports the change.
        /// </summary>
        public RelayCommand EntryToneCommand
        {
            get
            {
                return entryToneCommand ?? (entryToneCommand = new RelayCommand(param =>
                {
                    bool enableSetEntryTone = Convert.ToBoolean(param, CultureInfo.CurrentCulture);

                    if (enableSetEntryTone)
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.EntryExitToneOn;
                    }
                    else
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.EntryExitToneOff;
                    }

                    DoShowInProgressMask = true;
                    SessionService.RequestConferenceEntryExitTones((IAacConference)AssociatedNetworkSession, enableSetEntryTone);
                }));
            }
        }

        #endregion Command for EntryTone
        #region Command for Lecture

        /// <summary>
        /// Same parameter handling as EntryToneCommand. IsLectureOn changes only when
        /// ProcessConferenceUpdated reports it, and that change then reruns DetermineButtonState.
        /// </summary>
        public RelayCommand LectureCommand
        {
            get
            {
                return lectureCommand ?? (lectureCommand = new RelayCommand(param =>
                {
                    bool enableLecture = Convert.ToBoolean(param, CultureInfo.CurrentCulture);

                    if (enableLecture)
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.LectureOn;
                    }
                    else
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.LectureOff;
                    }

                    DoShowInProgressMask = true;
                    SessionService.RequestConferenceLectureMode((IAacConference)AssociatedNetworkSession, enableLecture);
                }));
            }
        }

        #endregion Command for Lecture
        #region Command for LockCall

        /// <summary>
        /// Same pattern for conference lock: the parameter picks LockModeOn or LockModeOff, and
        /// IsLockCallOn follows later through ProcessConferenceUpdated.
        /// </summary>
        public RelayCommand LockCallCommand
        {
            get
            {
                return lockCallCommand ?? (lockCallCommand = new RelayCommand(param =>
                {
                    bool enableLockCall = Convert.ToBoolean(param, CultureInfo.CurrentCulture);
                    if (enableLockCall)
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.LockModeOn;
                    }
                    else
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.LockModeOff;
                    }

                    DoShowInProgressMask = true;
                    SessionService.RequestConferenceLock((IAacConference)AssociatedNetworkSession, enableLockCall);
                }));
            }
        }

        #endregion Command for LockCall
        #region Command for Continuation

        /// <summary>
        /// Same pattern for whether the conference continues after the moderator hangs up;
        /// IsContinueOn follows later through ProcessConferenceUpdated.
        /// </summary>
        public RelayCommand ContinuationCommand
        {
            get
            {
                return continuationCommand ?? (continuationCommand = new RelayCommand(param =>
                {
                    bool enableContinuation = Convert.ToBoolean(param, CultureInfo.CurrentCulture);

                    if (enableContinuation)
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.ContinuationModeOn;
                    }
                    else
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.ContinuationModeOff;
                    }

                    DoShowInProgressMask = true;
                    SessionService.RequestConferenceContinueAfterModeratorHangup((IAacConference)AssociatedNetworkSession, enableContinuation);
                }));
            }
        }

        #endregion Command for Continuation
        #region Command for Mute

        /// <summary>
        /// Mutes (true) or unmutes (false) the selected participants by their engine ids. If any
        /// selected participant has no audio path, an OK info dialog is shown first. A null
        /// messageBox after the dialog returns means it was closed from outside because the
        /// selection or panel went away, so nothing is sent. Otherwise the field is cleared and the
        /// request goes out.
        /// </summary>
        public RelayCommand MuteCommand
        {
            get
            {
                return muteCommand ?? (muteCommand = new RelayCommand(param =>
                {
                    bool mute = Convert.ToBoolean(param, CultureInfo.CurrentCulture);

                    List<DataNode> selectedNodes = SpotlightViewModelReference.GetSelectedDataNodes();
                    // Ids come from the selected nodes, not from the conference participant list
                    // checked below.
                    string[] selectedParticipants = selectedNodes.Select(p => p.EngineParticipantId).ToArray();

                    if (SpotlightViewModelReference.GetSelectedConferenceParticipants().Any(participant => !participant.HasAudioPath))
                    {
                        messageBox = new CustomControls.FlareMessageBox();
                        messageBox.MessageIcon = FlareMessageBoxIcon.Attention;
                        messageBox.MessageButtonStyle = FlareMessageBoxButtonStyle.Ok;
                        messageBox.Owner = Application.Current.MainWindow;
                        messageBox.MessageBody = mute ? SpotlightView.Properties.Resources.MuteInfoMessage_Message_Silence : SpotlightView.Properties.Resources.MuteInfoMessage_Message_Unsilence;
                        if (messageBox.ShowDialog() != null)
                        {
                            if (messageBox == null)
                            {
                                return;
                            }
                            messageBox = null;
                        }
                    }


                    if (mute)
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.MuteParticipants;
                    }
                    else
                    {
                        RequestResponseController.ActiveRequest = ModeratorControlRequestType.UnmuteParticipants;
                    }
                    // The targeted ids are appended to the controller's list alongside the request
                    // type.
                    RequestResponseController.OperatedOnParticipantIds.AddRange(selectedParticipants);

                    DoShowInProgressMask = true;
                    SessionService.RequestConferenceMuteParticipant((IAacConference)associatedNetworkSession, selectedParticipants, mute);
                }));
            }
        }

        #endregion Command for Mute

        #region Command for Promote

        /// <summary>
        /// Acts only when exactly one node is selected. The prompt replaces "#" with the node's
        /// first and last name joined by a space. When the spotlight session's conference has an
        /// active web conference, a warning line is appended after a CRLF. Only a Yes answer sends
        /// the request, so a dialog closed from outside (DialogResult false) sends nothing.
        /// </summary>
        public RelayCommand PromoteCommand
        {
            get
            {
                return promoteCommand ?? (promoteCommand = new RelayCommand(param =>
                {
                    IList<DataNode> selectedNodes = SpotlightViewModelReference.GetSelectedDataNodes();
                    if (selectedNodes.Count() == 1)
                    {
                        string displayMessage = SpotlightView.Properties.Resources.Message_ModeratorControlsPromoteParticipantPrompt.Replace("#", string.Format(CultureInfo.InvariantCulture, "{0} {1}", selectedNodes[0].FirstName, selectedNodes[0].LastName));
                        if (spotlightSession.NetworkSession is IAacConference && ((IAacConference)spotlightSession.NetworkSession).IsWebConferenceActive)
                        {
                            displayMessage = string.Format("{0}\r\n{1}", displayMessage, SpotlightView.Properties.Resources.Message_ModeratorControlsPromoteParticipantPromptWarning);
                        }

                        messageBox = new CustomControls.FlareMessageBox();
                        messageBox.MessageIcon = FlareMessageBoxIcon.Attention;
                        messageBox.MessageBody = displayMessage;
                        messageBox.MessageButtonStyle = FlareMessageBoxButtonStyle.YesNo;
                        messageBox.Owner = Application.Current.MainWindow;
                        bool? confirm = messageBox.ShowDialog();
                        if (confirm.HasValue && confirm.Value)
                        {
                            RequestResponseController.ActiveRequest = ModeratorControlRequestType.PromoteToModerator;
                            DoShowInProgressMask = true;
                            // A false return from the session service means the request was not
                            // sent: an error window is queued at idle priority and the mask is
                            // taken down, since no response will arrive to clear it.
                            if (!SessionService.RequestConferenceMakeModerator((IAacConference)AssociatedNetworkSession, selectedNodes[0].EngineParticipantId))
                            {
                                Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                                {
                                    SpotlightErrorMessageWindow msgWindow = new SpotlightErrorMessageWindow();
                                    msgWindow.Owner = Application.Current.MainWindow;
                                    msgWindow.ErrorMessageText = SpotlightView.Properties.Resources.SpotlightError_ActionCantComplete;
                                    msgWindow.ShowDialog();
                                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);

                                DoShowInProgressMask = false;
                            }
                        }
                        // Cleared whether or not the request was sent, so a later forced close
                        // does not act on this finished dialog.
                        messageBox = null;
                    }
                }));
            }
        }

        #endregion Command for Promote
        #region Command for Present
        /// <summary>
        /// Acts only when exactly one selected participant has joined the web conference; with
        /// zero, several, or a participant outside the web conference nothing is sent. True
        /// requests presenter, false returns the participant to participant role. The mask is
        /// raised after the request is sent.
        /// </summary>
        public RelayCommand TogglePresenterCommand
        {
            get
            {
                return makePresenterCommand ?? (makePresenterCommand = new RelayCommand(param =>
                {
                    bool makePresenter = Convert.ToBoolean(param, CultureInfo.CurrentCulture);
                    IList<IConferenceParticipant> selectedNodes = SpotlightViewModelReference.GetSelectedConferenceParticipants(AssociatedNetworkSession as IAacConference);

                    if (selectedNodes.Count == 1)
                    {
                        if (selectedNodes.First().HasJoinedWebConference)
                        {
                            if (makePresenter)
                            {
                                RequestResponseController.ActiveRequest = ModeratorControlRequestType.PromoteToPresenter;
                                SessionService.RequestConferenceMakePresenter((IAacConference)associatedNetworkSession, selectedNodes.Select(p => p.NetworkId));   // Present mode needs address instead of ID
                            }
                            else
                            {
                                RequestResponseController.ActiveRequest = ModeratorControlRequestType.DemoteToParticipant;
                                SessionService.RequestConferenceMakeParticipant((IAacConference)associatedNetworkSession, selectedNodes.Select(p => p.NetworkId));       // Participant mode needs address instead of ID
                            }

                            DoShowInProgressMask = true;
                        }
                    }
                }));
            }
        }
        #endregion Command for Present

        #region Command for Destroy

        /// <summary>
        /// IsDestroyOn is set before the dialog so the button reads as on while the confirmation is
        /// open. The message shows the conference label. Yes records KillConference, raises the
        /// mask and ends the conference; No turns IsDestroyOn back off. The field is cleared
        /// afterwards so FadeOutModeratorControl does not touch a closed dialog.
        /// </summary>
        public RelayCommand DestroyCommand
        {
            get
            {
                return destroyCommand ?? (destroyCommand = new RelayCommand(param =>
                {
                    IsDestroyOn = true;
                    confirmationBox = new CustomControls.FlareMessageBox();
                    confirmationBox.MessageIcon = FlareMessageBoxIcon.Attention;
                    confirmationBox.MessageBody = String.Format(SpotlightView.Properties.Resources.Dialog_DestroyConference_AttentionText, ((IAacConference)this.associatedNetworkSession).ConferenceLabel);
                    confirmationBox.MessageButtonStyle = FlareMessageBoxButtonStyle.YesNo;
                    confirmationBox.Owner = Application.Current.MainWindow;
                    confirmationBox.Title = SpotlightView.Properties.Resources.Dialog_DestroyConferenceConfirmation_WindowTitle;

                    bool? confirm = confirmationBox.ShowDialog();
                    if (confirm.HasValue)
                    {
                        if (confirm.Value)
                        {
                            RequestResponseController.ActiveRequest = ModeratorControlRequestType.KillConference;
                            DoShowInProgressMask = true;
                            SessionService.RequestEndConference((IAacConference)AssociatedNetworkSession, true);
                        }
                        else
                        {
                            IsDestroyOn = false;
                        }
                    }
                    confirmationBox = null;
                }));
            }
        }

        #endregion Command for Destroy
        #region Command for ActiveTalker

        /// <summary>
        /// Pushes the current IsActiveTalkerOn value to the spotlight view model's active-talker
        /// label; the command can execute only while CanEnableActiveTalker is true.
        /// </summary>
        public RelayCommand ActiveTalkerCommand
        {
            get
            {
                return activeTalkerCommand ?? (activeTalkerCommand = new RelayCommand(param =>
                {
                    if (SpotlightViewModelReference != null)
                    {
                        SpotlightViewModelReference.DoShowActiveTalkerLabel = IsActiveTalkerOn;
                    }
                }, canExecute => CanEnableActiveTalker));
            }
        }

        #endregion Command for ActiveTalker

        #region Command for Drop

        /// <summary>
        /// Drops the selected participants that have joined the engine. GetSelectedDataNodes is
        /// called twice so the loop can iterate one list while removing from the other; this holds
        /// only while each call returns its own list. Example: three nodes selected and one has a
        /// blank engine id gives an info message queued at idle priority and two ids sent.
        /// </summary>
        public RelayCommand DropCommand
        {
            get
            {
                return dropCommand ?? (dropCommand = new RelayCommand(param =>
                {
                    List<DataNode> dataNodeList = SpotlightViewModelReference.GetSelectedDataNodes();
                    List<DataNode> selectedNodes = SpotlightViewModelReference.GetSelectedDataNodes();

                    bool showParticipantNotJoinedMessage = false;

                    foreach (DataNode node in selectedNodes)
                    {
                        if (string.IsNullOrWhiteSpace(node.EngineParticipantId))
                        {
                            showParticipantNotJoinedMessage = true;
                            dataNodeList.Remove(node);
                        }                        
                    }

                    if (showParticipantNotJoinedMessage)
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            SpotlightErrorMessageWindow msgWindow = new SpotlightErrorMessageWindow();
                            msgWindow.Owner = Application.Current.MainWindow;
                            msgWindow.ErrorMessageText = SpotlightView.Properties.Resources.DeleteInfoMessage_Message;
                            msgWindow.ShowDialog();
                        }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
                    }

                    // Only nodes with an engine id remain, so the id list sent and recorded on the
                    // controller matches what the engine can act on.
                    string[] droppingParticipants = dataNodeList.Select(p => p.EngineParticipantId).ToArray();
                    RequestResponseController.ActiveRequest = ModeratorControlRequestType.DropParticipants;
                    RequestResponseController.OperatedOnParticipantIds.AddRange(droppingParticipants);
                    DoShowInProgressMask = true;
                    SessionService.RequestConferenceDropParticipants((IAacConference)AssociatedNetworkSession, droppingParticipants);
                }));
            }
        }

        #endregion Command for Drop

        #region Command for SelectSpotlightControlsTab

        /// <summary>
        /// Recomputes the buttons first, then asks for the spotlight tab; SwitchTab still decides
        /// what is shown.
        /// </summary>
        public RelayCommand SpotlightTabCommand
        {
            get
            {
                return spotlightTabCommand ?? (spotlightTabCommand = new RelayCommand(param =>
                {
                    DetermineButtonState();
                    SwitchTab(false);
                }));
            }
        }

        #endregion Command for SelectSpotlightControlsTab

        #region Command for SelectModeratorControlsTab

        /// <summary>
        /// Same as SpotlightTabCommand but requests the moderator tab, which SwitchTab grants only
        /// for a locally moderated conference.
        /// </summary>
        public RelayCommand ModeratorTabCommand
        {
            get
            {
                return moderatorTabCommand ?? (moderatorTabCommand = new RelayCommand(param =>
                {
                    DetermineButtonState();
                    SwitchTab(true);
                }));
            }
        }

        #endregion Command for SelectModeratorControlsTab
        #endregion Commands

        /// <summary>
        /// Every request command calls through this, so it must be assigned before any of them
        /// runs.
        /// </summary>
        public ISessionService SessionService
        {
            get
            {
                return sessionService;
            }
            set
            {
                sessionService = value;
            }
        }

        /// <summary>
        /// Write-only. Besides storing the session, it captures the spotlight view model from the
        /// session's state machine controller. Assigning null stores null but keeps the previously
        /// captured view model.
        /// </summary>
        public SpotlightSession SpotlightSessionReference
        {
            set
            {
                spotlightSession = value;
                if (spotlightSession != null)
                {
                    spotlightViewModel = spotlightSession.StateMachine.SpotlightController.SpotlightViewModelReference;
                }
            }
        }

        private SpotlightViewModel SpotlightViewModelReference
        {
            get
            {
                return spotlightViewModel;
            }
        }

        /// <summary>
        /// Shows the panel for a session. The session is stored before the tab switch so SwitchTab
        /// and the copied conference toggles see it. A conference requests the moderator tab,
        /// anything else the spotlight tab. Enabling buttons is left to ActivateControls.
        /// </summary>
        public void FadeInModeratorControl(IFlareSession associatedSession)
        {
            CanShowModeratorControl = true;
            IsVisible = true;
            this.AssociatedNetworkSession = associatedSession;
            CanShowExtendedControls = true;
            if (associatedSession is IAacConference)
            {
                SwitchTab(true);
            }
            else
            {
                SwitchTab(false);
            }
        }

        /// <summary>
        /// Hides the panel. An open mute or promote dialog is closed and an error saying the action
        /// could not complete and the call ended is queued. An open destroy confirmation is closed
        /// silently, which makes DestroyCommand treat it as No.
        /// </summary>
        public void FadeOutModeratorControl()
        {
            CanShowModeratorControl = false;
            IsVisible = false;
            // Close message box if open
            if (messageBox != null)
            {
                messageBox.DialogResult = false;
                messageBox = null;
                Application.Current.MainWindow.Dispatcher.BeginInvoke(new Action(() =>
                {
                    SpotlightErrorMessageWindow msgWindow = new SpotlightErrorMessageWindow();
                    msgWindow.Owner = Application.Current.MainWindow;
                    msgWindow.ErrorMessageText = SpotlightView.Properties.Resources.SpotlightError_ActionCantComplete + "\r\n" + SpotlightView.Properties.Resources.SpotlightError_CallTerminated;
                    msgWindow.ShowDialog();
                }), System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            }

            if (confirmationBox != null)
            {
                confirmationBox.DialogResult = false;
                confirmationBox = null;
            }
        }

        /// <summary>
        /// Clears the toggle states and the mask but leaves the Can* flags and the associated
        /// session alone. Setting IsLectureOn false reruns DetermineButtonState, which for a
        /// conference re-enables mute all and unmute all.
        /// </summary>
        public void ResetModeratorControl()
        {
            IsPresenterOn = false;
            IsMuteOn = false;
            IsSetEntryOn = false;
            IsLectureOn = false;
            IsLockCallOn = false;
            IsMakeVideoCallOn = false;
            IsContinueOn = false;
            DoShowInProgressMask = false;
        }

        /// <summary>
        /// Sets which buttons are enabled from the session. A null session disables the conference
        /// settings, mute and active talker. A locally moderated conference enables the settings
        /// and mute-all pair, allows adding until the participant limit is reached, allows destroy
        /// unless the session is held, then recomputes participant buttons and requests the
        /// moderator tab. A conference moderated elsewhere disables all of those. Two-party and
        /// bridged sessions turn active talker off and allow adding; CM sessions turn active talker
        /// off and block adding.
        /// </summary>
        public void ActivateControls()
        {
            if (AssociatedNetworkSession == null)
            {
                CanLecture = false;
                CanLockCall = false;
                CanContinue = false;
                CanMuteAll = false;
                CanUnMuteAll = false;
                CanSetEntryTone = false;
                CanMute = false;
                CanEnableActiveTalker = false;
            }
            else
            {
                CanSelectAll = true;
                CanDeselectAll = true;

                if (AssociatedNetworkSession is IAacConference)
                {
                    IAacConference conference = (IAacConference)AssociatedNetworkSession;

                    if(conference.IsLocallyModerated)
                    {
                        CanLecture = true;
                        CanLockCall = true;
                        CanContinue = true;
                        CanSetEntryTone = true;
                        CanMuteAll = true;
                        CanUnMuteAll = true;

                        CanAddParticipant = !conference.MaxNumberOfParticipantsReached;
                        CanDestroyConference = !AssociatedNetworkSession.IsHeld;

                        DetermineButtonState();
                        SwitchTab(true);
                    }
                    else
                    {
                        CanLecture = false;
                        CanLockCall = false;
                        CanContinue = false;
                        CanMuteAll = false;
                        CanUnMuteAll = false;
                        CanSetEntryTone = false;
                        CanAddParticipant = false;
                        CanMute = false;
                    }
                }
                else if (AssociatedNetworkSession is ITwoPartySession || AssociatedNetworkSession is IBridgedSession)
                {
                    CanEnableActiveTalker = false;
                    IsActiveTalkerOn = false;
                    CanAddParticipant = true;
                }
                else if (AssociatedNetworkSession is ICMConference)
                {
                    CanEnableActiveTalker = false;
                    IsActiveTalkerOn = false;
                    CanAddParticipant = false;
                }
            }
        }

        /// <summary>
        /// An empty selection takes the no-selection path, which also closes any open mute or
        /// promote dialog; any other selection recomputes the buttons.
        /// </summary>
        public void ProcessCarouselSelectionChangeNotify(List<DataNode> currentSelectedNodes)
        {
            if(currentSelectedNodes.Count == 0)
            {
                ApplyNoParticipantSelectedButtonState();
            }
            else
            {
                ApplyParticipantSelectionChangeButtonState(currentSelectedNodes);
            }
        }

        public void ProcessMuteChangeNotify()
        {
            // refresh ui based on user mute/unmute
            DetermineButtonState();
        }

        /// <summary>
        /// Responses are handled by the controller that recorded ActiveRequest when the request was
        /// sent.
        /// </summary>
        public void ProcessResponseStatusNotification(SparkResponseStatusEventArgs e)
        {
            requestResponseController.ProcessResponseStatusNotification(e);
        }

        /// <summary>
        /// Recomputes only when someone actually left; an empty list changes nothing.
        /// </summary>
        internal void ProcessParticipantExitNotify(List<IConferenceParticipant> exitedParticipants)
        {
            if(exitedParticipants.Count > 0)
            {
                DetermineButtonState();
            }
        }

        /// <summary>
        /// Destroy is allowed while the session is active and blocked while it is held, matching
        /// the IsHeld check in ActivateControls; other states leave it as it was.
        /// </summary>
        internal void ProcessSessionStateChangeNotify(SessionState state)
        {
            switch(state)
            {
                case SessionState.Active:
                    this.CanDestroyConference = true;
                    break;

                case SessionState.Held:
                    this.CanDestroyConference = false;
                    break;
            }
        }

        /// <summary>
        /// Copies only the properties the update lists, so unlisted toggles keep their values. A
        /// lecture change also reruns DetermineButtonState through the IsLectureOn setter.
        /// </summary>
        internal void ProcessConferenceUpdated(IAacConference conference, List<ConferenceProperties> modifiedProperties)
        {
            if(modifiedProperties.Contains(ConferenceProperties.IsLectureModeOn))
            {
                this.IsLectureOn = conference.IsLectureModeOn;
            }
            if(modifiedProperties.Contains(ConferenceProperties.IsLocked))
            {
                this.IsLockCallOn = conference.IsLocked;
            }
            if(modifiedProperties.Contains(ConferenceProperties.IsEntryExitTonesOn))
            {
                this.IsSetEntryOn = conference.IsEntryExitTonesOn;
            }
            if(modifiedProperties.Contains(ConferenceProperties.ContinueAfterModeratorHangup))
            {
                this.IsContinueOn = conference.ContinueAfterModeratorHangup;
            }
        }

        /// <summary>
        /// The presenter toggle follows an update only when exactly one node is selected and its
        /// participant has the same NetworkId as the updated one; updates for anyone else, or any
        /// other property, are ignored.
        /// </summary>
        internal void ProcessConferenceParticipantUpdated(IConferenceParticipant participant, List<ConferenceParticipantProperties> modifiedProperties)
        {
            if(modifiedProperties.Contains(ConferenceParticipantProperties.IsPresenter))
            {
                IList<DataNode> selectedNodes = SpotlightViewModelReference.GetSelectedDataNodes();
                if (selectedNodes.Count == 1)
                {
                    IConferenceParticipant selectedParticipant = null;

                    if ((selectedParticipant = selectedNodes[0].Participant as IConferenceParticipant) != null)
                    {
                        if (selectedParticipant.NetworkId == participant.NetworkId)
                        {
                            this.IsPresenterOn = participant.IsPresenter;
                        }
                    }
                }
            }
        }
    }
}
