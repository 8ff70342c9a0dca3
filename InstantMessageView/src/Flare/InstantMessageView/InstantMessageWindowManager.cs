namespace Flare.InstantMessageView
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using DalteRix.Client.Library.Windows;
    using Flare.AggregatedContactsService;
    using Flare.AggregatedContactsService.Interfaces;
    using Flare.Framework.Interfaces;
    using Flare.Framework.Utility;
    using Flare.InstantMessage.CustomEventArgs;
    using Flare.InstantMessage.Enums;
    using Flare.InstantMessage.Interfaces;
    using Flare.LoginService.CustomEventArgs;
    using Flare.LoginService.Enums;
    using Flare.LoginService.Interfaces;
    using Flare.SessionService.Interfaces;
    using global::InstantMessageView.Properties;
    using global::InstantMessageView.ViewModels;
    using global::InstantMessageView.Views;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// The default manager for the instant message window.
    /// </summary>
    public class InstantMessageWindowManager : IInstantMessageWindowManager
    {
        /// <summary>
        /// The default x coordinate for the initial window location
        /// </summary>
        private const double InitialWindowLocationX = 0;

        /// <summary>
        /// The default y coordinate for the initial window location
        /// </summary>
        private const double InitialWindowLocationY = 0;

        /// <summary>
        /// The default offset when tiling the windows
        /// </summary>
        private const double WindowTileOffset = 25;

        /// <summary>
        /// Event raised when an instant message window gets shown
        /// </summary>
        public event EventHandler<InstantMessageSessionEventArgs> InstantMessageWindowShown;

        /// <summary>
        /// The instant message service
        /// </summary>
        private IInstantMessageService imService;

        /// <summary>
        /// the logger to use
        /// </summary>
        private readonly ILogger logger;

        /// <summary>
        /// the session service to use
        /// </summary>
        private readonly ISessionService sessionService;

        /// <summary>
        /// A dictionary of instant message windows per session.
        /// </summary>
        private readonly IDictionary<string, InstantMessageWindow> sessionMap;

        /// <summary>
        /// The coordinates of the initial window
        /// </summary>
        private Point initialWindowLocation = new Point(InitialWindowLocationX, InitialWindowLocationY);

        /// <summary>
        /// The coordinates of the last window shown
        /// </summary>
        private Point nextWindowLocation = new Point(InitialWindowLocationX, InitialWindowLocationY);

        /// <summary>
        /// Initializes a new instance of the <see cref="InstantMessageWindowManager" /> class.
        /// </summary>
        /// <param name="imService">The instant message service for the module.</param>
        /// <param name="logger">The logger.</param>
        /// <param name="loginService">The login service.</param>
        /// <param name="sessService">the session service.</param>
        /// <param name="container">The dependency injection container.</param>
        public InstantMessageWindowManager(IInstantMessageService imService, ILogger logger, ILoginService loginService, ISessionService sessService, IUnityContainer container)
        {
            this.imService = imService;
            this.logger = logger;
            // Keys are the session ids from the created event. Lookups by id try the key first,
            // then each window's current SessionId.
            this.sessionMap = new Dictionary<string, InstantMessageWindow>();
            this.sessionService = sessService;

            // Subscribe to the newIM created and ended events.
            imService.InstantMessageSessionCreated += new EventHandler<InstantMessageSessionEventArgs>(this.InstantMessageSessionCreatedEventHandler);
            imService.InstantMessageSessionEnded += new EventHandler<InstantMessageSessionEventArgs>(this.InstantMessageSessionEndedEventHandler);

            // Subscribe to the IM error event
            imService.InstantMessageError += this.InstantMessageErrorHandler;

            // Subscribe to the login state change event
            loginService.LoginStatusChanged += new EventHandler<LoginStatusEventArgs>(LoginStatusChangedEventHandler);
        }

        /// <summary>
        /// A function to set the service inside the module
        /// </summary>
        public void SetService()
        {
            //Unsubscribe from the previos new session created and removed events
            this.imService.InstantMessageSessionCreated -= new EventHandler<InstantMessageSessionEventArgs>(this.InstantMessageSessionCreatedEventHandler);
            // A new delegate over the same instance and method compares equal, so this removes the
            // handler attached earlier. Unsubscribing first keeps handlers from firing twice when
            // the locator returns the same service. The session events and the error handler
            // all move to the new service.
            this.imService.InstantMessageSessionEnded -= new EventHandler<InstantMessageSessionEventArgs>(this.InstantMessageSessionEndedEventHandler);
            this.imService.InstantMessageError -= this.InstantMessageErrorHandler;

            //Get the new reference
            this.imService = ServiceLocator.Current.GetInstance<IInstantMessageService>();

            //Subscribe to new session created and removed events
            this.imService.InstantMessageSessionCreated += new EventHandler<InstantMessageSessionEventArgs>(this.InstantMessageSessionCreatedEventHandler);
            this.imService.InstantMessageSessionEnded += new EventHandler<InstantMessageSessionEventArgs>(this.InstantMessageSessionEndedEventHandler);
            this.imService.InstantMessageError += this.InstantMessageErrorHandler;
        }

        /// <summary>
        /// Requests the instant message window for a address. If there is no window, it
        /// will create a new one
        /// </summary>
        /// <param name="address">The address to chat to</param>
        public void RequestInstantMessageWindow(string address)
        {
            InstantMessageWindow window = null;

            // Only single-user sessions with this remote user match, and when several match the
            // last one enumerated wins. With no match a new session is requested, and
            // InstantMessageSessionCreatedEventHandler opens its window when the service raises
            // the created event.
            foreach (InstantMessageWindow w in this.sessionMap.Values)
            {
                if (w.InstantMessageWindowViewModel.InstantMessageSession.RemoteUser == address && !w.InstantMessageWindowViewModel.InstantMessageSession.IsMultiUser)
                {
                        window = w;
                }
            }

            if (window != null)
            {
                this.ShowWindow(window);
            }
            else
            {
                this.imService.StartInstantMessageSession(address);
            }
        }
        /// <summary>
        /// Requests the instant message window for a contact address. If there is no window, it
        /// will create a new one
        /// </summary>
        /// <param name="address">The address of contact to chat to</param>
        public void RequestInstantMessageWindow(IContactAddress address)
        {
            InstantMessageWindow window = null;
            foreach (InstantMessageWindow w in this.sessionMap.Values)
            {
                // Same rule as the string overload, compared against address.Address.
                if (w.InstantMessageWindowViewModel.InstantMessageSession.RemoteUser == address.Address && !w.InstantMessageWindowViewModel.InstantMessageSession.IsMultiUser)
                {
                    window = w;
                }
            }

            if (window != null)
            {
                this.ShowWindow(window);
            }
            else
            {
                this.imService.StartInstantMessageSession(address);
            }
        }
        /// <summary>
        /// Opens an instant message window for the specified session id. As a precondition, a session must have
        /// been created for the specified session id
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        public void OpenInstantMessageWindow(string sessionId)
        {
            if (this.sessionMap.ContainsKey(sessionId))
            {
                this.ShowWindow(this.sessionMap[sessionId]);
            }
            else
            {
                // Without a matching key, every window whose session reports this id is shown. If
                // nothing matches, nothing happens.
                foreach (InstantMessageWindow w in this.sessionMap.Values)
                {
                    if (sessionId == w.InstantMessageWindowViewModel.InstantMessageSession.SessionId)
                    {
                        this.ShowWindow(w);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the instant message window for the specified session id.
        /// </summary>
        /// <param name="sessionId">The session id.</param>
        public void EndInstantMessageWindow(string sessionId)
        {
            if (this.sessionMap.ContainsKey(sessionId))
            {
                // Close passes through WindowClosingEventHandler, which cancels it and hides the
                // window.
                this.sessionMap[sessionId].Close();
            }
            else
            {
                foreach (InstantMessageWindow w in this.sessionMap.Values)
                {
                    if (w.InstantMessageWindowViewModel.InstantMessageSession.SessionId == sessionId)
                    {
                        w.Close();
                        break;
                    }
                }
            }

            // The service is asked to end the session even when no window was found.
            this.imService.EndInstantMessageSession(sessionId);
        }

        /// <summary>
        /// An event handler attached to the login satus changed event
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">The login status event args</param>
        private void LoginStatusChangedEventHandler(object sender, LoginStatusEventArgs e)
        {
            // Only LoggedOut closes windows; other states leave them open.
            if (e.CurrentState == LoginState.LoggedOut)
            {
                this.CloseAllWindows();
            }
        }


        /// <summary>
        /// An event handler attached to the instant message session created event
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">The instant message session event args</param>
        private void InstantMessageSessionCreatedEventHandler(object sender, InstantMessageSessionEventArgs e)
        {
            var session = e.Session;

            InstantMessageWindow imWindow;
            // A repeated created event for a known session id reuses the existing window. Handlers
            // are attached only on first creation, so they are never doubled.
            if (!this.sessionMap.TryGetValue(session.SessionId, out imWindow))
            {
                imWindow = new InstantMessageWindow(new InstantMessageWindowViewModel(session, this.sessionService));
                this.sessionMap[session.SessionId] = imWindow;
                // The window's own closing request only hides it and keeps it in the map.
                imWindow.InstantMessageWindowClosing += (sender1, e1) => imWindow.Hide();
                imWindow.Closing += new CancelEventHandler(this.WindowClosingEventHandler);
                session.InstantMessageReceived += new EventHandler<InstantMessageEventArgs>(this.InstantMessageReceivedEventHandler);
            }

            this.ShowWindow(imWindow);
        }

        /// <summary>
        /// An event handler attached to the instant message session removed event
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">The instant message session event args</param>
        private void InstantMessageSessionEndedEventHandler(object sender, InstantMessageSessionEventArgs e)
        {
            var session = e.Session;
            // A null session skips removal but still runs the reset check below.
            if (session != null)
            {
                // Try to remove the session.
                if (!this.sessionMap.Remove(session.SessionId))
                {
                    // Otherwise, find the key and remove it.
                    string keyToRemove = string.Empty;
                    // Fallback for a window stored under a key that differs from its session's
                    // current SessionId.
                    foreach (string key in this.sessionMap.Keys)
                    {
                        if (this.sessionMap[key].InstantMessageWindowViewModel.InstantMessageSession.SessionId == session.SessionId)
                        {
                            keyToRemove = key;
                            break;
                        }
                    }

                    this.sessionMap.Remove(keyToRemove);
                }
            }

            // With no sessions left the anchor is cleared, so the next window takes its own
            // position as the new anchor.
            if (this.sessionMap.Count == 0)
            {
                this.initialWindowLocation.X = InitialWindowLocationX;
                this.initialWindowLocation.Y = InitialWindowLocationY;
                this.nextWindowLocation.X = InitialWindowLocationX;
                this.nextWindowLocation.Y = InitialWindowLocationY;
            }
        }

        /// <summary>
        /// Event handler attached to the on InstantMessage error event
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">The instant message error event args</param>
        private void InstantMessageErrorHandler(object sender, InstantMessageErrorEventArgs e)
        {
            string errorMessage;
            // Only SessionFailed has its own text; every other error shows the generic message.
            switch (e.Error)
            {
                case InstantMessageErrors.SessionFailed:
                    errorMessage = Resources.ErrorMessage_SessionFailed;
                    break;
                default:
                    errorMessage = Resources.ErrorMessage_Unknown;
                    break;
            }

            CustomControls.FlareMessageBox.DisplayMessage(errorMessage);
        }

        /// <summary>
        /// Event handler attached to the instant message received event
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">The instant message event arguments</param>
        private void InstantMessageReceivedEventHandler(object sender, InstantMessageEventArgs e)
        {
            InstantMessageWindow window = null;
            // A visible window flashes only when it is not the active one. A hidden window, such
            // as one the user closed, is shown again.
            if (this.sessionMap.TryGetValue(e.Message.SessionId, out window))
            {
                if (window.IsVisible)
                {
                    if (!window.IsActive)
                    {
                        window.StartFlashingContinuous();
                    }
                }
                else
                {
                    this.ShowWindow(window);
                }
            }
            else
            {
                // With no session id match, the sender is formatted with ContactAddressHelper and
                // compared against RemoteUser of single-user sessions. The last match wins.
                string fromAddress = ContactAddressHelper.FormatAddress(e.Message.From);
                foreach (InstantMessageWindow w in this.sessionMap.Values)
                {
                    if (w.InstantMessageWindowViewModel.InstantMessageSession.RemoteUser == fromAddress && !w.InstantMessageWindowViewModel.InstantMessageSession.IsMultiUser)
                    {
                        window = w;
                    }
                }
                if (window != null)
                {
                    if (window.IsVisible)
                    {
                        if (!window.IsActive)
                        {
                            window.StartFlashingContinuous();
                        }
                    }
                    else
                    {
                        ShowWindow(window);
                    }
                }
                else
                {
                    // Take any unexpected instant messages and ignore it.
                    this.logger.Write(TraceEventType.Warning, "Received instant message without session created event. This is likely caused by the engine not shutting down correctly. from={0} message={1}", e.Message.From, e.Message.Content);
                }
            }
        }

        /// <summary>
        /// An event handler attached to the windows closing event
        /// </summary>
        /// <param name="sender">The object which fired the event</param>
        /// <param name="e">The cancel event args</param>
        private void WindowClosingEventHandler(object sender, CancelEventArgs e)
        {
            // Closing is cancelled and the window only hidden, so the window and its session map
            // entry survive. A later message or request can then show it again.
            e.Cancel = true;
            var instantMessageWindow = (Window)sender;
            instantMessageWindow.Hide();
        }

        /// <summary>
        /// Closes all the current instant message windows
        /// </summary>
        private void CloseAllWindows()
        {
            foreach (var window in this.sessionMap.Values)
            {
                // Detached first so that WindowClosingEventHandler does not cancel this close.
                window.Closing -= new CancelEventHandler(this.WindowClosingEventHandler);
                window.Close();
            }

            // Cleared after the loop, because removing entries while enumerating the dictionary
            // throws.
            this.sessionMap.Clear();
        }

        /// <summary>
        /// Shows the instant message window
        /// </summary>
        /// <param name="imWindow">The instant message window to show</param>
        private void ShowWindow(InstantMessageWindow imWindow)
        {
            // Determine whether the window's being shown for the first time.
            // In this case, we'll want to notify subscribers that the window's shown.
            bool wasWindowNotShown = false;
            // Captured before Show, which loads and reveals the window. Tested afterwards, both
            // conditions would be false and subscribers would never be notified.
            if (!imWindow.IsLoaded || !imWindow.IsVisible)
            {
                wasWindowNotShown = true;
            }

            // check if the window has not been loaded yet
            if (!imWindow.IsLoaded)
            {
                // Show the window
                imWindow.Show();

                // After the window is shown and the dimensions are established,
                // determine the position of the window based on the originator's
                // window position
                if (this.initialWindowLocation.X == InitialWindowLocationX ||
                    this.initialWindowLocation.Y == InitialWindowLocationY)
                {
                    // If either coordinate is still at its initial value there is no anchor yet.
                    // The position the system gave this window becomes both the anchor and the
                    // tiling point.
                    this.initialWindowLocation.X = imWindow.Left;
                    this.initialWindowLocation.Y = imWindow.Top;
                    this.nextWindowLocation.X = imWindow.Left;
                    this.nextWindowLocation.Y = imWindow.Top;
                }
                else
                {
                    // Repositon by tiling the window
                    imWindow.WindowStartupLocation = WindowStartupLocation.Manual;
                    // Each new window steps 25 right and 25 down from the previous one. With an
                    // anchor at (100, 80), the next windows go to (125, 105), then (150, 130), and
                    // so on.
                    this.nextWindowLocation.X += WindowTileOffset;
                    this.nextWindowLocation.Y += WindowTileOffset;
                    imWindow.Left = this.nextWindowLocation.X;
                    imWindow.Top = this.nextWindowLocation.Y;

                    // Check whoether repositioning is still within desktop bounds
                    if (ScreenHelper.IsElementOutsideScreenBounds(imWindow))
                    {
                        // A window pushed off screen goes back to the anchor, and tiling continues
                        // from there for the next window.
                        this.nextWindowLocation.X = this.initialWindowLocation.X;
                        this.nextWindowLocation.Y = this.initialWindowLocation.Y;
                        imWindow.Left = this.nextWindowLocation.X;
                        imWindow.Top = this.nextWindowLocation.Y;
                    }
                }
            }
            else
            {
                // Just show the window.
                imWindow.Show();
                // This branch only handles a loaded window, which may be hidden or behind others,
                // so it is brought forward.
                imWindow.Activate();
            }

            // Show leaves a minimized window minimized, so its state is set back to Normal.
            if (imWindow.WindowState == WindowState.Minimized)
            {
                imWindow.WindowState = WindowState.Normal;
            }
          
            imWindow.InstantMessageWindowViewModel.IsUserEntryFocused = true;

            // Notify subscribers that the instant message window was set
            // to visible.
            if (wasWindowNotShown)
            {
                // Raised only when the window was unloaded or hidden, not when an already visible
                // window is brought forward.
                this.NotifyInstantMessageWindowShown(imWindow.InstantMessageWindowViewModel.InstantMessageSession);
            }
        }

        /// <summary>
        /// Notifies subscribers that the instant message window has been shown.
        /// </summary>
        /// <param name="imSession">The instant message session associated with the instant message window.</param>
        private void NotifyInstantMessageWindowShown(IInstantMessageSession imSession)
        {
            // Check whether anybody's subscribed to the event to avoid NRE
            if (this.InstantMessageWindowShown != null)
            {
                var args = new InstantMessageSessionEventArgs(imSession);
                this.InstantMessageWindowShown(this, args);
            }
        }
    }
#pragma warning restore 1591
}
