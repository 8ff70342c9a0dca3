/*
 * Keeps the shell window's height, floor and ceiling in step with the conversations shown in it,
 * in both compact and expanded modes. The constructor loads the saved preferred height and
 * subscribes to Prism events for panel activation, session add and remove, call-state and hold
 * changes, failed session operations, staging-area hiding and login. Most handlers update one
 * shared dictionary that maps each tracked session to a height state. They then set
 * WindowMinHeight, WindowMaxHeight or WindowHeight from the sum of those states, or nudge the
 * current height by a fixed step through ResizeShellHeightForSessions. Compact mode usually pins
 * floor and ceiling to 116 plus that sum, while expanded mode keeps a floor of 312 plus the sum.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

using DalteRix.Modules.Common.Events.EventArgs;
using DalteRix.Modules.Views.Common.Events;
using DalteRix.Modules.Views.Compact.Fan.Common.Events;
using DalteRix.Shell.Properties;
using DalteRix.Shell.ViewModels;
using Galdevia.UCA.Logger;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using Flare.Framework.Events;
using Flare.Framework.Interfaces;
using Flare.LoginService.Enums;
using Flare.SessionService.Enums;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Shell {
    
    public class WindowResizeHandler {
        readonly IApplicationShellViewModel shellViewModel;
        IEventAggregator eventAggregator;
        global::Flare.SessionService.Service.SessionProxyManager proxyManager;
        ILogger logger;
        /// <summary>
        /// One entry per tracked session, holding the height state its row currently takes.
        /// GetLineAppearanceHeight sums these values, so a handler must update an entry before it
        /// reads the sum for new limits.
        /// </summary>
        IDictionary<global::Flare.SessionService.Interfaces.IFlareSession, DalteRix.Shell.Enums.ConversationHeightState> sessions = new Dictionary<global::Flare.SessionService.Interfaces.IFlareSession, DalteRix.Shell.Enums.ConversationHeightState>();
        /// <summary>
        /// Expanded-mode height with the session rows left out. It is loaded from settings at
        /// start, recomputed and saved each time the window goes compact, and has the rows added
        /// back on expand.
        /// </summary>
        double preferredWindowHeight;
        
        public WindowResizeHandler(IApplicationShellViewModel appShellViewModel) {
            shellViewModel = appShellViewModel;
            Init();
        }

        void Load() {
            preferredWindowHeight = Settings.Default.PreferredWindowHeight;
        }

        void Init() {            
            // Load runs before any subscription, so an early expand already has the saved height.
            Load();
            // The filtered subscriptions below pass false for keeping the subscriber alive, so
            // Prism holds those handlers weakly and this object must be referenced elsewhere to
            // keep receiving events. PublisherThread runs each handler synchronously on the
            // publishing thread.
            eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
            // events for FAN
            eventAggregator.GetEvent<FanActivationEvent>().Subscribe(FanTriggerHandler);
            // events for session line height
            eventAggregator.GetEvent<SessionServiceChangeEvent>().Subscribe(
                SessionAddedHandler, ThreadOption.PublisherThread, false,
                (x) => x.Type == SessionServiceEventType.Added);
            // Added and Removed arrive on the same event type; the filters route each kind to its
            // own handler.
            eventAggregator.GetEvent<SessionServiceChangeEvent>().Subscribe(
                SessionRemovedHandler, ThreadOption.PublisherThread, false,
                (x) => x.Type == SessionServiceEventType.Removed);
            eventAggregator.GetEvent<SessionPropertyChangeEvent>().Subscribe(
                CallStateChangeHandler, ThreadOption.PublisherThread, false,
                (x) => x.Type == SessionPropertyEventType.State);
            eventAggregator.GetEvent<StartingNewConversationEvent>().Subscribe(AddSessionSetupPanelHandler);
            // IsHeld changes share the property event with call-state changes, and the filter on
            // Type keeps them apart.
            eventAggregator.GetEvent<SessionPropertyChangeEvent>().Subscribe(
                IsHeldChangeHandler, ThreadOption.PublisherThread, false,
                x => x.Type == SessionPropertyEventType.IsHeld
                );
            // Only hold, transfer, conference, terminate and resume failures reach
            // SessionOperationFailedHandler, which resyncs rows that are still held.
            eventAggregator.GetEvent<FlareSessionChangeEvent>().Subscribe(
                SessionOperationFailedHandler, ThreadOption.PublisherThread, false,
                x => (x.Type == FlareSessionEventType.HoldFailed) || (x.Type == FlareSessionEventType.TransferFailed) || (x.Type == FlareSessionEventType.ConferenceFailed) || (x.Type == FlareSessionEventType.TerminateFailed) || x.Type == FlareSessionEventType.ResumeFailed
                );
            // events for Staging area
            eventAggregator.GetEvent<DalteRix.Modules.Common.Events.ConversationStagingAreaRenderEvent>().Subscribe(
                ConversationStagingAreaRenderEventHandler);

            // Login changes switch the window between resizable and minimize-only.
            eventAggregator.GetEvent<DalteRix.Modules.Common.Events.LoginStatusEvent>().Subscribe(LoginStatusChangedEventHandler);
        }

        #region Sessions

        /// <summary>
        /// Resolved on first use and cast to the concrete SessionProxyManager, so registering
        /// another ISessionProxyManager type makes the cast throw InvalidCastException.
        /// </summary>
        global::Flare.SessionService.Service.SessionProxyManager ProxyManager {
            get {
                return proxyManager ?? (proxyManager = (global::Flare.SessionService.Service.SessionProxyManager)ServiceLocator.Current.GetInstance<ISessionProxyManager>()) ;
            }
        }

        /// <summary>
        /// Resolved on first write and cached for later calls.
        /// </summary>
        ILogger Logger {
            get {
                return logger ?? (logger = ServiceLocator.Current.GetInstance<ILogger>());
            }
        }

        /// <summary>
        /// Handles panel activation in two directions. Active while compact expands the window: the
        /// ceiling is lifted, the compact flag cleared, the height set to the preferred height plus
        /// the rows, and the floor to 312 plus the rows. Inactive with no selected name collapses
        /// it to 116 plus the rows. Any other combination is only logged. Example: rows 77+47=124
        /// with a preferred height of 500 expand to 624 with a floor of 436.
        /// </summary>
        void FanTriggerHandler(FanActivationData data) {
            if (data.Active && shellViewModel.IsInCompactMode) {
                // The ceiling is lifted before the height grows, so the larger height is set under
                // an open ceiling.
                shellViewModel.WindowMaxHeight = double.PositiveInfinity;
                shellViewModel.IsInCompactMode = false;
                if (sessions.Count > 0) {
                    // increase/increment the window height by line height for active conversations if FAN is not expanded.
                    shellViewModel.WindowHeight = preferredWindowHeight + GetLineAppearanceHeight();
                    shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight();
                    shellViewModel.WindowMaxHeight =  double.PositiveInfinity;
                } else {
                    shellViewModel.WindowHeight = preferredWindowHeight;
                    shellViewModel.WindowMinHeight = 322 - 10 ;
                }
            } else if (!data.Active && string.IsNullOrWhiteSpace(data.SelectedFanName)) {
                // Taken from the height before it is pinned to the compact size, so the saved
                // value reflects the expanded layout that was left.
                preferredWindowHeight = GetWindowHeightWithoutLineAppearance();
                shellViewModel.SavePreferredWindowHeight(preferredWindowHeight);
                if (sessions.Count > 0) {
                    // Floor, height and ceiling all take the same value, which fixes the compact
                    // window at 116 plus the rows.
                    double activeHeight = 116 + GetLineAppearanceHeight();
                    shellViewModel.WindowMinHeight = activeHeight;
                    shellViewModel.WindowHeight = activeHeight;
                    shellViewModel.WindowMaxHeight = activeHeight;
                } else {
                    shellViewModel.WindowMinHeight = 116;
                    shellViewModel.WindowHeight = 116;
                    shellViewModel.WindowMaxHeight = 116;
                }
                shellViewModel.IsInCompactMode = true;
            } else {
                Logger.Write(System.Diagnostics.TraceEventType.Information, "Fan selection event.  FanActivationData={0} SelectedFanName={1} isFanCollapsed={2}", data.Active, data.SelectedFanName, shellViewModel.IsInCompactMode);
            }
        }

        /// <summary>
        /// Scans every session the proxy manager holds and skips any already tracked, so repeated
        /// Added events never add a session twice. Alerting sessions enter as Active and grow the
        /// window by 77. Idle outgoing sessions other than OutgoingDirect3P enter as Setup with no
        /// resize here, because their 147 is reserved by AddSessionSetupPanelHandler. Sessions in
        /// any other state are left to the call-state handler.
        /// </summary>
        void SessionAddedHandler(SessionServiceChangeInfo eventMsg) {
            foreach (var session in ProxyManager.SessionsManaged) {
                if (sessions.ContainsKey(session)) {
                    Logger.Write(TraceEventType.Information, "Session already managed. Session=>{0}\nCallState={1}\nHeightState={2}", session, session.CallState, sessions[session]);
                    continue;
                }
                if (session.CallState == SessionState.Alerting) {
                    // Added before the limits are computed so the sum includes this row; with no
                    // other rows, the compact floor and ceiling become 116+77=193.
                    sessions.Add(session, DalteRix.Shell.Enums.ConversationHeightState.Active);
                    Logger.Write(TraceEventType.Information, "Session added. Session=>{0}\nIsInCompactMode={1}", session, shellViewModel.IsInCompactMode);
                    if (shellViewModel.IsInCompactMode) {
                        shellViewModel.WindowMinHeight = 116 + GetLineAppearanceHeight();
                        shellViewModel.WindowMaxHeight = 116 + GetLineAppearanceHeight();
                    } else {
                        shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight();
                    }
                    shellViewModel.ResizeShellHeightForSessions(77);
                } else if (session.CallState == SessionState.Idle) {
                    if (session.Direction == SessionDirection.Outgoing) {
                        if (session.ConcreteType != SessionType.OutgoingDirect3P) {
                            // add a new item to the queue
                            sessions.Add(session, DalteRix.Shell.Enums.ConversationHeightState.Setup);
                            Logger.Write(TraceEventType.Information, "Session added. Session=>{0}", session);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops a tracked session and shrinks the window by the step its last state took: 147 for
        /// Setup, 77 for Active, Ringing or Alert, and 47 for Held, Ignored or LineInUse. The floor
        /// is lowered before the shrink. In compact mode the ceiling is lowered only after it.
        /// Untracked sessions are ignored.
        /// </summary>
        void SessionRemovedHandler(SessionServiceChangeInfo eventMsg) {
            if (eventMsg.Type == SessionServiceEventType.Removed) {
                // The event payload is cast to the session. The state is read before removal
                // because the shrink step depends on it.
                global::Flare.SessionService.Interfaces.IFlareSession session = (global::Flare.SessionService.Interfaces.IFlareSession)eventMsg.Data;
                if (sessions.ContainsKey(session)) {
                    DalteRix.Shell.Enums.ConversationHeightState state = sessions[session];
                    // Removed before the sum is taken, so the new limits count only the remaining
                    // rows. Example: with Active and Held tracked in compact mode, removing Held
                    // gives a floor of 116+77=193, a shrink of 47 and a ceiling of 193.
                    sessions.Remove(session);

                    Logger.Write(System.Diagnostics.TraceEventType.Information, "Removed managed Session=>{0}\nCallState={1}\nSessionCount={2}", session, session.CallState, sessions.Count);
                    if (shellViewModel.IsInCompactMode) {
                        if (sessions.Count > 0) {
                            shellViewModel.WindowMinHeight = 116 + GetLineAppearanceHeight(); // minimum height so the window doesnt force shrink
                        } else {
                            shellViewModel.WindowMinHeight = 116;
                        }
                    } else {
                        if (sessions.Count > 0) {
                            shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight(); // minimum height so the window doesnt force shrink
                        } else {
                            shellViewModel.WindowMinHeight = 322 - 10;
                        }
                    }
                    // States not listed here leave the height unchanged.
                    switch (state) {
                        case DalteRix.Shell.Enums.ConversationHeightState.Setup:
                            shellViewModel.ResizeShellHeightForSessions(-147);
                            break;
                        case DalteRix.Shell.Enums.ConversationHeightState.Active:
                        case DalteRix.Shell.Enums.ConversationHeightState.Ringing:
                        case DalteRix.Shell.Enums.ConversationHeightState.Alert:
                            shellViewModel.ResizeShellHeightForSessions(-77);
                            break;
                        case DalteRix.Shell.Enums.ConversationHeightState.Held:
                        case DalteRix.Shell.Enums.ConversationHeightState.Ignored:
                        case DalteRix.Shell.Enums.ConversationHeightState.LineInUse:
                            shellViewModel.ResizeShellHeightForSessions(-47);
                            break;
                    }
                    if (shellViewModel.IsInCompactMode) {
                        if (sessions.Count > 0) {
                            shellViewModel.WindowMaxHeight = 116 + GetLineAppearanceHeight(); // Maintain max height so the window doesnt expand
                        } else {
                            shellViewModel.WindowMaxHeight = 116;
                        }
                    }
                }
            }
        }

        // This event will be fired as soon as user invokes a startoutboundcall or outbounddirect call. This event is used to take care of 
        // sessions in which have not reached setup state yet for being in the queue and no in a merge pending state
        void AddSessionSetupPanelHandler(StartingNewConversationArgs eventMsg) {
            // In compact mode floor, ceiling and height are all set to 116 plus the tracked rows,
            // without the 147 setup step. When expanded, the height grows by 147 first and the
            // floor is then set to 312 plus only the rows already tracked.
            if (shellViewModel.IsInCompactMode) {
                double maxSize = 116 + GetLineAppearanceHeight();
                SetMinMaxCurrentWindowHeight(maxSize, maxSize, maxSize);
            } else {
                AdjustActualHeightAndSetMinWindowHeight(147, 322 - 10 + GetLineAppearanceHeight());// add space for setup mode
            }
        }

        /// <summary>
        /// Maps a call-state change onto the session's row; the payload is cast to SessionState,
        /// and states other than the four handled change nothing. Growth follows the gap between
        /// row sizes: 77 for a new full row, 47 for a new short one, and 30 when a row moves
        /// between the short (47) and full (77) sizes in either direction.
        /// </summary>
        void CallStateChangeHandler(SessionPropertyChangeInfo eventMsg) {
            switch ((SessionState)eventMsg.Data) {
                case SessionState.Alerting:
                    // A session not seen before enters as Active and takes a full 77 step; in
                    // expanded mode the height grows before the floor rises.
                    if (!sessions.ContainsKey(eventMsg.Session)) {
                        sessions.Add(eventMsg.Session, DalteRix.Shell.Enums.ConversationHeightState.Active);
                        Logger.Write(TraceEventType.Information, "Session added. Session=>{0}\nIsInCompactMode={1}", eventMsg.Session, shellViewModel.IsInCompactMode);
                        if (shellViewModel.IsInCompactMode) {
                            shellViewModel.ResizeShellHeightForSessions(77);
                            shellViewModel.WindowMinHeight = 116 + GetLineAppearanceHeight();
                        } else {
                            AdjustActualHeightAndSetMinWindowHeight(77, 322 - 10 + GetLineAppearanceHeight());
                        }
                    } else {
                        // A short row turning Active needs only the 30 difference between 47 and
                        // 77. A Setup or Held row is switched without resizing.
                        if (sessions[eventMsg.Session] == DalteRix.Shell.Enums.ConversationHeightState.Ignored || sessions[eventMsg.Session] == DalteRix.Shell.Enums.ConversationHeightState.LineInUse) {
                            shellViewModel.ResizeShellHeightForSessions(30); // add space for 1 line item
                        }
                        sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Active;
                        if (shellViewModel.IsInCompactMode) {
                            double activeHeight = 116 + GetLineAppearanceHeight();
                            shellViewModel.WindowMinHeight = activeHeight;
                            shellViewModel.WindowMaxHeight = activeHeight;
                        } else {
                            shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight();
                        }
                    }
                    break;
                case SessionState.InboundRinging:
                    if (eventMsg.Session.Direction == SessionDirection.Unknown) {
                        // This may be the beginning of outgoing session life cycle and will be taken care by setup mode
                        break;
                    }
                    // Whether new or already tracked, the session becomes Alert, and the height
                    // grows by 77 in both cases.
                    if (!sessions.ContainsKey(eventMsg.Session)) {
                        sessions.Add(eventMsg.Session, DalteRix.Shell.Enums.ConversationHeightState.Alert);
                        Logger.Write(TraceEventType.Information, "Session added. Session=>{0}\nIsInCompactMode={1}", eventMsg.Session, shellViewModel.IsInCompactMode);
                    } else {
                        sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Alert;
                    }
                    shellViewModel.ResizeShellHeightForSessions(77);
                    if (shellViewModel.IsInCompactMode) {
                        double ringingHeight = 116 + GetLineAppearanceHeight();
                        shellViewModel.WindowMinHeight = ringingHeight;
                        shellViewModel.WindowMaxHeight = ringingHeight;
                    } else {
                        shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight();
                    }
                    break;
                case SessionState.Ignore:
                    // New sessions enter as short Ignored rows and grow the window by 47. A
                    // tracked session already in a short state is relabelled without resizing. Any
                    // other tracked state shrinks by 30, going from a full row to a short one.
                    if (!sessions.ContainsKey(eventMsg.Session)) {
                        sessions.Add(eventMsg.Session, DalteRix.Shell.Enums.ConversationHeightState.Ignored);
                        Logger.Write(TraceEventType.Information, "Session added. Session=>{0}\nIsInCompactMode={1}", eventMsg.Session, shellViewModel.IsInCompactMode);
                        if (shellViewModel.IsInCompactMode) {
                            shellViewModel.ResizeShellHeightForSessions(47);
                            shellViewModel.WindowMinHeight = 116 + GetLineAppearanceHeight();
                        } else {
                            AdjustActualHeightAndSetMinWindowHeight(47, 322 - 10 + GetLineAppearanceHeight());
                        }
                    } else {
                        if (sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.Held &&
                            sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.LineInUse &&
                            sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.Ignored) {
                            shellViewModel.ResizeShellHeightForSessions(-30);
                        }
                        sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Ignored;
                    }
                    break;
                case SessionState.RemoteHold:
                    // Same pattern as the Ignore case, ending in LineInUse.
                    if (!sessions.ContainsKey(eventMsg.Session)) {
                        sessions.Add(eventMsg.Session, DalteRix.Shell.Enums.ConversationHeightState.LineInUse);
                        Logger.Write(TraceEventType.Information, "Session added. Session=>{0}\nIsInCompactMode={1}", eventMsg.Session, shellViewModel.IsInCompactMode);
                        if (shellViewModel.IsInCompactMode) {
                            shellViewModel.ResizeShellHeightForSessions(47);
                            shellViewModel.WindowMinHeight = 116 + GetLineAppearanceHeight();
                        } else {
                            AdjustActualHeightAndSetMinWindowHeight(47, 322 - 10 + GetLineAppearanceHeight());
                        }
                    } else {
                        if (sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.Held &&
                            sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.LineInUse &&
                            sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.Ignored) {
                            shellViewModel.ResizeShellHeightForSessions(-30);
                        }
                        sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.LineInUse;
                    }
                    break;
            }
        }

        /// <summary>
        /// Tracks hold toggles for known sessions. Held=true with no merge pending makes the row
        /// Held: compact mode pins all three limits to 116 plus the rows, and expanded mode sets
        /// the floor and then shrinks by 30. In any other case, including a hold while a merge is
        /// pending, a row that is not Active becomes LineInUse when REMOTE_HOLD is enabled and
        /// Active otherwise. An Active row is left alone.
        /// </summary>
        void IsHeldChangeHandler(SessionPropertyChangeInfo eventMsg) {
            if (!sessions.ContainsKey(eventMsg.Session)) {
                Logger.Write(TraceEventType.Warning, "There were no associated sessions with this session earlier (SessionCount={0}), Session=>{1}", sessions.Count, eventMsg.Session);
                return;
            }
            if (((bool)eventMsg.Data == true) && (eventMsg.Session.IsMergePending == false)) {
                sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Held;
                if (shellViewModel.IsInCompactMode) {
                    double heldSize = 116 + GetLineAppearanceHeight();
                    SetMinMaxCurrentWindowHeight(heldSize, heldSize, heldSize);
                } else {
                    // Floor first, then the shrink; the grow path below uses the opposite order
                    // through the other helper.
                    SetMinWindowHeightAndAdjustActualHeight(322 - 10 + GetLineAppearanceHeight(), -30);
                }
            } else if (sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.Active) {
                if (eventMsg.Session.IsEnabled(FlarePolicy.FlareCapabilityIdentifier.REMOTE_HOLD)) {
                    sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.LineInUse;
                } else {
                    sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Active;
                }
                if (shellViewModel.IsInCompactMode) {
                    double activeSize = 116 + GetLineAppearanceHeight();
                    SetMinMaxCurrentWindowHeight(activeSize, activeSize, activeSize);
                } else {
                    // Height grows by 30 before the floor, which already counts the new state, is
                    // raised.
                    AdjustActualHeightAndSetMinWindowHeight(30, 322 - 10 + GetLineAppearanceHeight());
                }
            }
        }
        #endregion

        #region Staging area (for flexible line)

        /// <summary>
        /// Acts only when a session's staging area is hidden, and then a tracked session loses the
        /// 147 setup step. An outgoing session already in InboundRinging is relabelled Alert here,
        /// while other tracked sessions keep their stored state. Visible-area events are ignored
        /// and unknown sessions are only logged.
        /// </summary>
        void ConversationStagingAreaRenderEventHandler(ConversationStagingAreaEventArg eventMsg) {
            if (eventMsg.Session != null && !eventMsg.IsVisible) {
                if (sessions.ContainsKey(eventMsg.Session)) {
                    if (eventMsg.Session.Direction == SessionDirection.Outgoing && eventMsg.Session.CallState == SessionState.InboundRinging) {
                        // for this scenario callstate change will not fire
                        sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Alert;
                    }
                    shellViewModel.ResizeShellHeightForSessions(-147);
                } else {
                    Logger.Write(TraceEventType.Error, "Staging area visiblity event received in unknown context. Session=>{0}\nisVisisble={1}", eventMsg.Session, eventMsg.IsVisible);
                }
            }
        }
        #endregion

        #region Logic for Fixed line
        // The window height calculation for fixed height will be a linear calculation based on numbers of sessions
        // that are currently active. Right now the logig is just to increase/reduce a fixed value for each session.
        double GetLineAppearanceHeight() {
            // Sums the rows: 77 for Active or Alert, 47 for Held, Ignored or LineInUse, and 147
            // for Setup; other states, such as Ringing, add nothing. Example: one Setup and two
            // Held give 147+47+47=241, and the result is 0 when nothing is tracked.
            double size = 0;
            
            foreach(var heightState in sessions.Values) {
                switch (heightState) {
                    case DalteRix.Shell.Enums.ConversationHeightState.Active:
                    case DalteRix.Shell.Enums.ConversationHeightState.Alert:
                        size = size + 77;
                        break;
                    case DalteRix.Shell.Enums.ConversationHeightState.Held:
                    case DalteRix.Shell.Enums.ConversationHeightState.Ignored:
                    case DalteRix.Shell.Enums.ConversationHeightState.LineInUse:
                        size = size + 47;
                        break;
                    case DalteRix.Shell.Enums.ConversationHeightState.Setup:
                        size = size + 147;
                        break;
                }
            }
            return size;
        }

        /// <summary>
        /// Current height minus the rows, so 624 with rows of 124 gives 500; FanTriggerHandler
        /// saves this as the preferred height.
        /// </summary>
        double GetWindowHeightWithoutLineAppearance() {
            double WindowHeight = shellViewModel.WindowHeight;
            return WindowHeight - GetLineAppearanceHeight();
        }

        /// <summary>
        /// Floor first, then the relative resize; callers use this order when the height shrinks.
        /// </summary>
        void SetMinWindowHeightAndAdjustActualHeight(double minWindowHeight, double actualHeightAdjustment) {
            shellViewModel.WindowMinHeight = minWindowHeight;
            shellViewModel.ResizeShellHeightForSessions(actualHeightAdjustment);
        }

        /// <summary>
        /// Relative resize first, then the floor; callers use this order when the height grows.
        /// </summary>
        void AdjustActualHeightAndSetMinWindowHeight(double actualHeightAdjustment, double minWindowHeight) {
            shellViewModel.ResizeShellHeightForSessions(actualHeightAdjustment);
            shellViewModel.WindowMinHeight = minWindowHeight;// minimum height so the window doesnt force shrink
        }

        /// <summary>
        /// Sets floor, ceiling and height in that order; compact callers pass one value for all
        /// three.
        /// </summary>
        void SetMinMaxCurrentWindowHeight(double min, double max, double current) {
            shellViewModel.WindowMinHeight = min;
            shellViewModel.WindowMaxHeight = max;
            shellViewModel.WindowHeight = current;
        }

        /// <summary>
        /// After a failed hold, transfer, conference, terminate or resume, checks the session and,
        /// when present, the target session. Each tracked one that reports IsHeld but is not stored
        /// as Held becomes Held. Its floor is then recomputed with the new state and the height
        /// shrinks by 30. Rows already stored as Held, or sessions no longer held, are left as they
        /// are.
        /// </summary>
        void SessionOperationFailedHandler(FlareSessionChangeInfo eventMsg) {
            if (sessions.ContainsKey(eventMsg.Session)) {
                if (eventMsg.Session.IsHeld) {
                    if (sessions[eventMsg.Session] != DalteRix.Shell.Enums.ConversationHeightState.Held) {
                        sessions[eventMsg.Session] = DalteRix.Shell.Enums.ConversationHeightState.Held;
                        // this is similar to what we call for isHeldChange event. 
                        if (shellViewModel.IsInCompactMode) {
                            double minHeldHeight = 116 + GetLineAppearanceHeight();
                            shellViewModel.WindowMinHeight = minHeldHeight;
                        } else {
                            shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight();// minimum height so the window doesnt force shrink
                        }
                        shellViewModel.ResizeShellHeightForSessions(-30);
                    }
                }
            }
            // TargetSession may be null; when present and tracked it gets the same treatment as
            // the session.
            if (eventMsg.TargetSession != null) {
                if (sessions.ContainsKey(eventMsg.TargetSession)) {
                    if (eventMsg.TargetSession.IsHeld) {
                        if (sessions[eventMsg.TargetSession] != DalteRix.Shell.Enums.ConversationHeightState.Held) {
                            sessions[eventMsg.TargetSession] = DalteRix.Shell.Enums.ConversationHeightState.Held;
                            // this is similar to what we call for isHeldChange event. 
                            if (shellViewModel.IsInCompactMode) {
                                shellViewModel.WindowMinHeight = 116 + GetLineAppearanceHeight();
                            } else {
                                shellViewModel.WindowMinHeight = 322 - 10 + GetLineAppearanceHeight();// minimum height so the window doesnt force shrink
                            }
                            shellViewModel.ResizeShellHeightForSessions(-30);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only on login changes without an error code. Logging in makes the window resizable
        /// and, in compact mode, caps its height at 116. Logging out allows only minimizing and
        /// brings a maximized main window back to normal size. Other login states change nothing.
        /// </summary>
        void LoginStatusChangedEventHandler(LoginStatusEventArg eventMsg) {
            if (eventMsg.UIErrorCode == LoginError.None) {
                switch (eventMsg.NewState) {
                    case LoginState.Logged:
                        shellViewModel.WindowResizeMode = ResizeMode.CanResize;
                        if (shellViewModel.IsInCompactMode) {
                            shellViewModel.WindowMaxHeight = 116;
                        }else{
                            Logger.Write(TraceEventType.Warning, "Window is not in Compact mode at login");
                        }
                        break;
                    case LoginState.NotLogged:
                        shellViewModel.WindowResizeMode = ResizeMode.CanMinimize;
                        if (System.Windows.Application.Current.MainWindow.WindowState == System.Windows.WindowState.Maximized) {
                            System.Windows.Application.Current.MainWindow.WindowState = System.Windows.WindowState.Normal;
                        }
                        break;
                }
            }
        }
        #endregion
    }
}
