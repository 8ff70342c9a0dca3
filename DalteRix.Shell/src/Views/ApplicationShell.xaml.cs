/*
 * Hosts the application's main WPF window and links it to the rest of the program through the
 * Prism event aggregator, the service locator and the global commands. The constructor first
 * checks the user settings files and sets the display culture. It then shows the startup screen
 * and subscribes handlers that show, activate, raise, hide or close the shell on request. Once the
 * window is loaded, a Win32 message hook tracks height maximisation, saves the height after a
 * resize and greys system-menu entries. A class-wide key handler turns shortcuts and dial keys
 * into published events. Close requests go through the "WindowBehaviorOnX" setting, and the shared
 * CanCloseApplication flag decides whether a request really closes the window or is turned into a
 * hide, a minimise or a move to the tray.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

using global::CommonViews;
using global::Microsoft.Practices.Prism.Events;
using global::Flare.Framework;
using global::Flare.Framework.Enums;
using global::DalteRix.Modules.Common.Resources.Properties;
using global::DalteRix.Modules.Management.VersionChecker;
using global::DalteRix.Modules.Views.Common.Commands;
using global::Flare.ConfigurationService.Interfaces;
using global::DalteRix.Modules.Views.Common.Events;
using global::Flare.SessionService.Interfaces;
using global::Flare.SparkService.Interfaces;
using global::DalteRix.Shell.ViewModels;
using global::Microsoft.Practices.ServiceLocation;
using global::Microsoft.Practices.Prism.Regions;
using global::DalteRix.Modules.Views.Common.Utilities;
using global::DalteRix.Modules.WidgetModules.DialogWidget;
using global::Galdevia.UCA.Logger;
using global::Microsoft.Practices.Unity;
using global::DalteRix.Modules.Views.Compact.Fan.Content.Contacts.Entities;
using global::DalteRix.Modules.Views.Compact.Fan.Common.Entities;
using global::Flare.Framework.Utility;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO;
using System.Configuration;
using System.Globalization;
using NotifyIcon = System.Windows.Forms.NotifyIcon;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;

namespace DalteRix.Shell.Views
{
    /// <summary>
    /// Interaction logic for ApplicationShell.xaml
    /// </summary>
    public partial class ApplicationShell : ResizeableWindow
    {
        /// <summary>
        /// Win32 message and system-command values used by WndProc; they follow the Windows API
        /// headers.
        /// </summary>
        const int WM_NCLBUTTONDBLCLK = 0x00A3; //disable double click window resize. 
        const int WM_EXITSIZEMOVE = 0x0232;
        const int WM_WINDOWPOSCHANGED = 0x0047;
        /// <summary>
        /// MF_BYCOMMAND is zero, so the EnableMenuItem calls below that pass only MF_GRAYED or
        /// MF_ENABLED still identify menu items by their SC_ command id.
        /// </summary>
        const int MF_GRAYED = 0x00000001;
        const int MF_ENABLED = 0x00000000;
        const int MF_BYCOMMAND = 0x00000000;
        /// <summary>
        /// SC_SIZE and SC_MAXIMIZE are the window-menu entries that the WM_INITMENUPOPUP branch
        /// greys or re-enables.
        /// </summary>
        const int SC_MINIMIZE = 0xF020;
        const int SC_MAXIMIZE = 0xF030;
        const int SC_SIZE = 0xF000;
        const int WM_INITMENUPOPUP = 0x0117;
        const int WM_SYSCOMMAND = 0x0112;

        private readonly ILogger logger = ServiceLocator.Current.GetInstance<ILogger>(); //share the same logger object as shell.

        /// <summary>
        /// With bRevert false, this returns the handle of the window's own system menu, which
        /// WndProc then edits entry by entry.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)]bool bRevert);

        /// <summary>
        /// Greys or enables one system-menu entry; the Boolean result is ignored by every caller
        /// here.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);

        /// <summary>
        /// These services are resolved in field initialisers, which run before the constructor
        /// body. The service locator must therefore be configured before this window is created,
        /// and each lookup happens once per window.
        /// </summary>
        readonly IConfigurationService configService = ServiceLocator.Current.GetInstance<IConfigurationService>();
        readonly IEventAggregator eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        readonly IRegionManager regionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
        readonly VersionChecker versionChecker = ServiceLocator.Current.GetInstance<VersionChecker>();
        readonly IDialogManager dialogManager = ServiceLocator.Current.GetInstance<IDialogManager>();

        // Track our View model. 
        IApplicationShellViewModel applicationShellViewModel;

        /// <summary>
        /// Splash windows that live outside the shell. They are created in the constructor and then
        /// shown or closed only through StartupScreenRequestedEvent and
        /// ShutdownScreenRequestedEvent.
        /// </summary>
        StartupScreen startupScreen;
        ShutdownScreen shutdownScreen;

        /// <summary>
        /// The tray icon and its menu are created lazily, the first time the window goes to the
        /// system tray, and are reused after that. Both stay null until then, so every use checks
        /// for null first.
        /// </summary>
        NotifyIcon notifyicon = null;
        ContextMenuStrip contextMenuStrip = null;

        /// <summary>
        /// Fetched once in the constructor. shortcutEnteredEvent is the exception: it is fetched in
        /// ShellLoadedEventHandler just before KeyDownHandler is registered, so it is set whenever
        /// that handler runs.
        /// </summary>
        ActivateShellRequestedEvent activateShellRequestedEvent;
        ShowShellRequestedEvent showShellRequestedEvent;
        ShutdownRequestedEvent shutdownRequestedEvent;
        StartupScreenRequestedEvent startupScreenRequestedEvent;
        ShutdownScreenRequestedEvent shutdownScreenRequestedEvent;
        ShellActivatedEvent shellActivatedEvent;
        BringToFrontShellEvent bringToFrontShellEvent;
        ShellLoadedEvent shellLoadedEvent;
        ApplicationKeyboardShortcutEnteredEvent shortcutEnteredEvent;

        /// <summary>
        /// True by default. WndProc clears it when a close system command arrives, so that
        /// ShellClosingEventHandler applies the WindowBehaviorOnX choice instead of closing. It is
        /// set back to true after that choice and by the tray menu's Exit item.
        /// </summary>
        bool CanCloseApplication = true;
        /// <summary>
        /// Pack URI of the tray icon used when agent mode is enabled.
        /// </summary>
        readonly string AgentModeIconPath = @"pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/AgentMode.ico";

        /// <summary>
        /// Holds the last Top, Left and width of the window. ShutdownScreenRequestedEventHandler
        /// saves it and ShowShellRequestedEventHandler reads it back.
        /// </summary>
        private MainWindowPreference windowPreference;
        private ImmersiveSettingsRequestedEvent immersiveSettingsRequestedEvent;

        /// <summary>
        /// Construct and Configure window. Privately managed event subscriptions for this window. 
        /// </summary>
        public ApplicationShell()
        {
            // XAML elements are built first. ValidateUserConfig then runs before any other
            // settings read, because it may delete a corrupt settings file and restart the process
            // before SetActiveCulture reads a setting.
            InitializeComponent();
            ValidateUserConfig();

            // This must run only once per process. It overrides the FrameworkElement Language
            // metadata, and a second override for the same type throws.
            SetActiveCulture();
            startupScreen = new StartupScreen();
            shutdownScreen = new ShutdownScreen();
            windowPreference = new MainWindowPreference();

            // With a width specified, WndProc uses 480 as the width of a docked, full-height
            // window, not the full work-area width.
            this.IsMaxWindowWidthSpecified = true;
            this.MaxWindowWidth = 480;  //default size.

            //inform process controller that we are working with new registry location which has been changed by merging Common Registry Keys 
            ProcessController.SetRegistryLocation("SOFTWARE\\Galdevia\\NorviTra\\Settings");

            // Register the SessionEnding callback. 
            Application.Current.SessionEnding += new SessionEndingCancelEventHandler(ApplicationSessionEndingEventHandler);

            // The splash is shown before the OS check and the subscriptions. It stays open until a
            // StartupScreenRequestedEvent arrives with Show false.
            startupScreen.Show();

            // check for OS version
            versionChecker.CheckOSVersion();

            // Pubsub
            activateShellRequestedEvent = eventAggregator.GetEvent<ActivateShellRequestedEvent>();
            // shellActivatedEvent and shellLoadedEvent are only published by this window; the
            // other events here are subscribed below.
            showShellRequestedEvent = eventAggregator.GetEvent<ShowShellRequestedEvent>();
            shutdownRequestedEvent = eventAggregator.GetEvent<ShutdownRequestedEvent>();
            startupScreenRequestedEvent = eventAggregator.GetEvent<StartupScreenRequestedEvent>();
            shutdownScreenRequestedEvent = eventAggregator.GetEvent<ShutdownScreenRequestedEvent>();
            shellActivatedEvent = eventAggregator.GetEvent<ShellActivatedEvent>();
            bringToFrontShellEvent = eventAggregator.GetEvent<BringToFrontShellEvent>();
            shellLoadedEvent = eventAggregator.GetEvent<ShellLoadedEvent>();
            immersiveSettingsRequestedEvent = eventAggregator.GetEvent<ImmersiveSettingsRequestedEvent>();

            // Subscribe to pubsub events
            activateShellRequestedEvent.Subscribe(ActivateShellRequestedEventHandler);
            showShellRequestedEvent.Subscribe(ShowShellRequestedEventHandler);
            shutdownRequestedEvent.Subscribe(ShutdownRequestedEventHandler);
            startupScreenRequestedEvent.Subscribe(StartupScreenRequestedEventHandler);
            shutdownScreenRequestedEvent.Subscribe(ShutdownScreenRequestedEventHandler);
            bringToFrontShellEvent.Subscribe(BringToFrontShellEventHandler);
            immersiveSettingsRequestedEvent.Subscribe(ImmersiveSettingsRequestedEventHandler);
        }

        /// <summary>
        /// Inject the ApplicationShell view model in from the bootstrapper.
        /// </summary>
        [global::Unity.Dependency]
        public IApplicationShellViewModel ApplicationShellViewModel
        {
            // The constructor runs before Unity injects this property, so only code that runs
            // after construction (WndProc, StateChangedHandler, the command handlers) may use the
            // view model.
            get { return applicationShellViewModel; }
            set
            {
                applicationShellViewModel = value;
                // Setting DataContext makes the XAML bindings resolve against the injected view
                // model.
                DataContext = applicationShellViewModel;
            }
        }

        #region Event Handlers
        /// <summary>
        /// The custom close command does not close directly. It goes through
        /// ApplicationWindowBehavior so that it follows the WindowBehaviorOnX setting.
        /// </summary>
        void CloseWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            ApplicationWindowBehavior();
        }

        void MinimizeWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter must be the Window itself; any other parameter makes the cast
            // throw.
            global::Microsoft.Windows.Shell.SystemCommands.MinimizeWindow((Window)e.Parameter);
        }

        /// <summary>
        /// Respond to application SessionEnding event from OS. This occurs when the application is shutting down due to user logout or OS shutdown.
        /// </summary>
        /// <param name="sender">application</param>
        /// <param name="e">The cancel event args. If not handled this event will continue to propogate to the OS.</param>
        protected void ApplicationSessionEndingEventHandler(object sender, SessionEndingCancelEventArgs e)
        {
            // ReasonSessionEnding tells a user logoff apart from an OS shutdown.
            logger.Write(TraceEventType.Information, "Received application session ending callback, reason: " + e.ReasonSessionEnding);

            // The cancel args are passed as the command parameter, so handlers of the global
            // command work on the same object the OS will read.
            if (GlobalCommands.ApplicationSessionEndingCommand.CanExecute(e))
                GlobalCommands.ApplicationSessionEndingCommand.Execute(e);
        }

        /// <summary>
        /// Respond to Shell Loaded event. This event will be fired after the XAML has been fully worked out.
        /// It is also the earliest that we can await the underlining Window Handle to add hook.
        /// </summary>
        /// <param name="sender">application</param>
        /// <param name="e">The routed event args.</param>
        protected void ShellLoadedEventHandler(object sender, RoutedEventArgs e)
        {
            // Attach stuff
            if (GlobalCommands.ApplicationWindowLoadedCommand.CanExecute(e))
                GlobalCommands.ApplicationWindowLoadedCommand.Execute(e);

            // The window handle exists only once the window has been created. A null HwndSource is
            // turned into an exception, because without it there would be no hook.
            var source = HwndSource.FromHwnd(new WindowInteropHelper(this).Handle);
            if (source == null)
                throw new NullReferenceException("source==null. Unable to find handle to this window.");

            // From here on, every Win32 message for this window passes through WndProc before WPF
            // handles it.
            source.AddHook(WndProc);

            // Published only after the hook is installed, with a null payload.
            shellLoadedEvent.Publish(null);

            shortcutEnteredEvent = eventAggregator.GetEvent<ApplicationKeyboardShortcutEnteredEvent>();
            // The class handler is attached to typeof(Window), so unhandled KeyDown events from
            // every window in the process reach KeyDownHandler, including dialogs and splash
            // screens. Class handlers stay registered for the life of the process.
            EventManager.RegisterClassHandler(typeof(Window), Keyboard.KeyDownEvent,
                                              new KeyEventHandler(KeyDownHandler), false);
        }

        private void KeyDownHandler(object sender, KeyEventArgs e)
        {
            Key key = e.Key == Key.System ? e.SystemKey : e.Key; //system key is pressed only if alt key is pressed, ignore alt modifier, always use the Keyboardshotcut Modifier

            // The modifiers come from the keyboard device. For Alt+M, the lookup pair is therefore
            // Key.M with ModifierKeys.Alt, which the manager maps to a shortcut value or to None.
            KeyboardShortcutData keyboardInput = new KeyboardShortcutData() { Key = key, ModifierKey = e.KeyboardDevice.Modifiers };
            var keyboardShortcut = KeyboardShortcutsManager.GetDefinedShortcut(keyboardInput);

            TextInputData textinput = new TextInputData() { KeyboardShortcut = keyboardShortcut };

            switch (keyboardShortcut)
            {
                // Call-control shortcuts first ask for the contacts fan to open and then publish
                // the shortcut. Marking the key handled stops further routing to the focused
                // control.
                case ApplicationKeyboardShortcuts.OpenSelfView:
                case ApplicationKeyboardShortcuts.OpenSelfViewAlternate:
                case ApplicationKeyboardShortcuts.Mute:
                case ApplicationKeyboardShortcuts.MuteAlternate:
                case ApplicationKeyboardShortcuts.Hold:
                case ApplicationKeyboardShortcuts.Hold2:
                case ApplicationKeyboardShortcuts.Hold3:
                    OpenContactsFan();
                    shortcutEnteredEvent.Publish(textinput);
                    e.Handled = true;
                    break;

                // Volume shortcuts are only published and handled; the fan is not opened.
                case ApplicationKeyboardShortcuts.VolumeUp:
                case ApplicationKeyboardShortcuts.VolumeDown:
                case ApplicationKeyboardShortcuts.AdjustVolume:
                    shortcutEnteredEvent.Publish(textinput);
                    e.Handled = true;
                    break;

                // IncomingCall is neither published nor handled, so the key keeps routing
                // normally.
                case ApplicationKeyboardShortcuts.IncomingCall:
                    break;

                // A key with no shortcut may still be a dial tone, but only when focus is outside
                // text entry, contact lists and embedded browsers, so that typing there is not
                // turned into tones.
                case ApplicationKeyboardShortcuts.None:
                    // Check whether the focus is on the search textbox on the contacts fan, if so don't do anything
                    var isSearchTextBox = e.OriginalSource is TextBoxBase || e.OriginalSource is PasswordBox
                        || e.OriginalSource is FanItemRecord || e.OriginalSource is ListViewItem && ((ListViewItem)e.OriginalSource).Content is ContactItem
                        || e.OriginalSource is WebBrowser;

                    if (!isSearchTextBox)
                    {
                        // The converter returns null for keys that are not dial keys. Only
                        // non-null tones are published, with Text set. The event is left
                        // unhandled, so the focused element still receives the key.
                        string tone = KeyEventArgsToDTMFKeyStringConverter.ConvertKeyToString(e.KeyboardDevice, e.Key);
                        if (tone != null)
                        {
                            textinput.Text = tone;
                            shortcutEnteredEvent.Publish(textinput);
                        }
                    }
                    break;
                // Any other enum value throws from inside the key event, so each new
                // ApplicationKeyboardShortcuts member needs a case here.
                default:
                    throw new InvalidOperationException("A new enum value was introduced and needs to be processed here");
            }
        }

        private void OpenContactsFan()
        {
            // Publishes true on ContactTabSelectionRequestEvent to ask for the contacts tab.
            ContactTabSelectionRequestEvent pubsubEvent = eventAggregator.GetEvent<ContactTabSelectionRequestEvent>();
            pubsubEvent.Publish(true);
        }


        /// <summary>
        /// Respond to window closing event and return CancelEventArg to the caller. This event is essential for reporting application shutdown.
        /// </summary>
        /// <param name="sender">window</param>
        /// <param name="e">cancelEventArgs, used for reporting window closing</param>
        protected void ShellClosingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A close goes ahead only when the setting is Close or CanCloseApplication is true,
            // and the global closing command can run. Example: the setting is MinimizeToSystemTray
            // and the user clicks the X. WndProc cleared the flag, so this handler takes the else
            // branch, moves the window to the tray and cancels. A later Exit from the tray menu
            // sets the flag to true and the close goes ahead.
            if ((configService.GetSettingByName("WindowBehaviorOnX").stringValue == WindowMinimizeOption.Close.ToString() || CanCloseApplication)
                && GlobalCommands.ApplicationClosingCommand.CanExecute(e))
            {
                // closing command is the last chance we have to examine the cancel event arg results.
                GlobalCommands.ApplicationClosingCommand.Execute(e);
            }
            else
            {
                // The flag is reset after the behaviour is applied, so the next close that does
                // not come from a close system command really closes.
                ApplicationWindowBehavior();
                CanCloseApplication = true;
                e.Cancel = true;
            }
        }
        #endregion

        /// <summary>
        /// Publishes the event that the shell has been activated to notify any interested listeners (e.g. shutdown screen)
        /// </summary>
        /// <param name="sender">window</param>
        /// <param name="e">Event Args</param>
        private void ShellActivatedEventHandler(object sender, EventArgs e)
        {
            shellActivatedEvent.Publish(null);
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam,
                        ref bool handled)
        {
            // Always zero; the only effect on default processing is through the handled flag.
            IntPtr returnValue = IntPtr.Zero;

            ////http://msdn.microsoft.com/en-us/library/windows/desktop/ms632648(v=vs.85).aspx
            switch (msg)
            {
                // In compact mode, a title-bar double-click is marked handled so Windows does not
                // maximise or restore the window.
                case WM_NCLBUTTONDBLCLK:
                    if (applicationShellViewModel.IsInCompactMode)
                        handled = true;
                    break;

                // Runs at the end of every move or resize loop, so a plain drag also saves the
                // current height.
                case WM_EXITSIZEMOVE:
                    applicationShellViewModel.SavePreferredWindowHeight(this.Height);
                    break;

                case WM_WINDOWPOSCHANGED:
                    // lParam points to a WINDOWPOS structure; a zero pointer is skipped.
                    if (lParam != IntPtr.Zero)
                    {
                        WINDOWPOS pos = (WINDOWPOS)Marshal.PtrToStructure(lParam, typeof(WINDOWPOS));
                        // Example: with MaxWindowWidth 480 and a work area from 0 to 1920, the
                        // right-docked x position checked below is 1920 - 480 = 1440.
                        int maxWindowWidth = IsMaxWindowWidthSpecified ? MaxWindowWidth : Math.Abs(rcWorkArea.right - rcWorkArea.left);

                        if (!this.IsWindowHeightMaximized)
                        {
                            // The window counts as height-maximised when it is docked top-left or
                            // top-right at the docked width and full work-area height, or when it
                            // spans exactly from the work-area top to its bottom. Example: with a
                            // work area of top 0 and bottom 1040, x 1440, y 0, cx 480, cy 1040
                            // matches.
                            if ((pos.x == rcWorkArea.left && pos.y == rcWorkArea.top || pos.x == rcWorkArea.right - maxWindowWidth && pos.y == rcWorkArea.top) && (pos.cx == maxWindowWidth && pos.cy == rcWorkArea.Height)
                                || (pos.y == rcWorkArea.top && pos.y + pos.cy == rcWorkArea.bottom && pos.cy == rcWorkArea.Height))
                            {
                                this.IsWindowHeightMaximized = true;
                                applicationShellViewModel.IsWindowHeightMaximized = true;
                            }
                        }
                        else
                        {
                            // The flag is cleared only when x and y both differ from the docked
                            // positions. Dragging to (300, 200) clears it, while a move that keeps
                            // y at the work-area top leaves it set.
                            if (pos.x != rcWorkArea.left && pos.y != rcWorkArea.top && pos.x != rcWorkArea.right - maxWindowWidth && pos.y != rcWorkArea.top)
                            {
                                this.IsWindowHeightMaximized = false;
                                applicationShellViewModel.IsWindowHeightMaximized = false;
                            }
                        }
                    }
                    break;

                case WM_INITMENUPOPUP:
                    // The Size and Maximize entries are refreshed each time a menu opens. They are
                    // always greyed in compact mode, and otherwise greyed only while the window is
                    // maximised.
                    IntPtr hMenu = GetSystemMenu(hwnd, false);
                    if (applicationShellViewModel.IsInCompactMode)
                    {
                        EnableMenuItem(hMenu, SC_SIZE, MF_GRAYED);  // Disable Resize option
                        EnableMenuItem(hMenu, SC_MAXIMIZE, MF_GRAYED);  // Disable Maximize option
                    }
                    else
                    {
                        if (WindowState == WindowState.Maximized)
                        {
                            EnableMenuItem(hMenu, SC_SIZE, MF_GRAYED);
                            EnableMenuItem(hMenu, SC_MAXIMIZE, MF_GRAYED);
                        }
                        else
                        {
                            EnableMenuItem(hMenu, SC_SIZE, MF_ENABLED);
                            EnableMenuItem(hMenu, SC_MAXIMIZE, MF_ENABLED);
                        }
                    }
                    break;

                case WM_SYSCOMMAND:
                    // Windows uses the low four bits of a WM_SYSCOMMAND code itself, so for
                    // example 0xF062 masks to 0xF060, the close command. Alt+F4 and the system
                    // menu's Close item send the same command and also clear the flag.
                    if ((LOWORD((int)(long)wParam) & 0xFFF0) == 0xF060)  //close this window via close button
                    {
                        CanCloseApplication = false;
                    }
                    break;

                default:
                    break;
            }
            return returnValue;
        }

        #region event handling

        /// <summary>
        /// Activates the shell when requested ..
        /// </summary>
        /// <param name="payload">an event argument, not used.</param>
        private void ActivateShellRequestedEventHandler(object payload)
        {
            ActivateShell();
        }

        /// <summary>
        /// Shows the shell ..
        /// </summary>
        /// <param name="payload">an event argument, not used.</param>
        private void ShowShellRequestedEventHandler(object payload)
        {
            // At the default position, the window is centred and only the width is restored.
            // Otherwise the saved Top, Left and width are applied with manual placement.
            if (windowPreference.IsAtDefaultPosition())
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Width = windowPreference.PreferredWidth;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.Manual;
                this.Top = windowPreference.Top;
                this.Left = windowPreference.Left;
                this.Width = windowPreference.PreferredWidth;
            }
            this.Show();
        }

        /// <summary>
        /// Handles shutdown screen event notifications.
        /// </summary>
        /// <param name="payload">an event argument, not used.</param>
        private void ShutdownRequestedEventHandler(object payload)
        {
            // Closes through Close, so the window's closing logic and the CanCloseApplication flag
            // still apply.
            CloseWindow();
        }

        /// <summary>
        /// Callback for StartupScreenRequestedEvent.
        /// </summary>
        /// <param name="properties">Startup screen event properties to control the visibility of the screen.
        /// Show will determine if we need to show the screen or close the screen
        /// ShowMessage will determine if the Warning message needs to be showm</param>
        void StartupScreenRequestedEventHandler(WindowProperties properties)
        {
            if (properties.ShowMessage)
            {
                // The error dialog is owned by the startup screen, and it opens before the screen
                // is shown or closed.
                dialogManager.OpenErrorDialog(properties.Message, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok, startupScreen, Client.Library.Enumerations.FlareIconType.Critical, "", true);
            }

            if (properties.Show)
                startupScreen.Show();
            else
                startupScreen.Close();
        }

        /// <summary>
        /// Handles screen event notifications.
        /// </summary>
        /// <param name="properties">Shutdown screen event properties to control the visibility of the screen.</param>
        void ShutdownScreenRequestedEventHandler(WindowProperties properties)
        {
            // The position and width are captured and saved while the window is still visible, so
            // the next ShowShellRequestedEvent can restore them.
            this.windowPreference.Top = this.Top;
            this.windowPreference.Left = this.Left;
            this.windowPreference.PreferredWidth = this.Width;
            this.windowPreference.Save();

            // The shell is hidden whether the shutdown screen is then shown or closed.
            this.Hide();
            if (properties.Show)
                shutdownScreen.Show();
            else
                shutdownScreen.Close();
        }

        /// <summary>
        /// Handles Immersive setting dialog event.
        /// </summary>
        /// <param name="payload">to show when closed minimized</param>
        private void ImmersiveSettingsRequestedEventHandler(bool payload)
        {
            // The tray icon is hidden whatever the payload is; the icon itself is kept for reuse.
            if (notifyicon != null)
            {
                notifyicon.Visible = false;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Activates the shell.
        /// </summary>
        void ActivateShell()
        {
            // The window is restored from minimised first, because Activate alone would leave it
            // minimised. Listeners are then told through shellActivatedEvent.
            if (this.WindowState == WindowState.Minimized)
                this.WindowState = WindowState.Normal;
            this.Show();
            this.Activate();
            shellActivatedEvent.Publish(null);
        }

        /// <summary>
        /// Brings the window to front
        /// </summary>
        /// <param name="obj">Object</param>
        private void BringToFrontShellEventHandler(object obj)
        {
            if (this.WindowState == WindowState.Minimized)
                this.WindowState = WindowState.Normal;
            this.Activate();
            // Setting Topmost to true and straight back to false raises the window above others
            // without pinning it on top.
            this.Topmost = true;
            this.Topmost = false;
            this.Focus();
        }

        private void StateChangedHandler(object sender, EventArgs e)
        {
            // Maximised windows get no border; any other state gets a border thickness of 8.
            if (WindowState == WindowState.Maximized)
                applicationShellViewModel.SetAllBorderThickness(0);
            else
                applicationShellViewModel.SetAllBorderThickness(8);
        }

        private void SetActiveCulture()
        {
            string cultureName = global::Flare.SettingsView.Properties.Settings.Default.LocalizationDisplayCultureName;
            CultureInfo culture;

            // An empty or whitespace setting means the current UI culture is used unchanged.
            if (String.IsNullOrWhiteSpace(cultureName))
            {
                culture = new CultureInfo(CultureInfo.CurrentUICulture.Name);
            }
            else
            {
                try
                {
                    // Neutral names are widened to a specific culture; for example, "fr" gives
                    // fr-FR.
                    culture = CultureInfo.CreateSpecificCulture(cultureName);
                }
                catch (CultureNotFoundException ex)
                {
                    logger.Write(TraceEventType.Warning, "APP: LocalizationDisplayCultureName is a invalid value, setting to the default {0}", ex);

                    // An invalid name falls back to the current UI culture. The stored setting is
                    // overwritten with that name, saved and reloaded, so the next start does not
                    // fail on it again.
                    culture = new CultureInfo(CultureInfo.CurrentUICulture.Name);
                    global::Flare.SettingsView.Properties.Settings.Default.LocalizationDisplayCultureName = CultureInfo.CurrentUICulture.Name;
                    global::Flare.SettingsView.Properties.Settings.Default.Save();
                    global::Flare.SettingsView.Properties.Settings.Default.Reload();
                }
            }

            // Only the UI culture of this thread is changed; CurrentCulture, which controls
            // formatting, is left as it is.
            System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            FrameworkElement.LanguageProperty.OverrideMetadata(
                   typeof(FrameworkElement),
                   new FrameworkPropertyMetadata(
                        XmlLanguage.GetLanguage(culture.Name)));
        }

        /// <summary>
        /// Application window behavior on closing window.
        /// </summary>
        private void ApplicationWindowBehavior()
        {
            string setting = configService.GetSettingByName("WindowBehaviorOnX").stringValue;

            // Enum.Parse is case-sensitive and throws on names that match no WindowMinimizeOption
            // member. A member without its own case here falls to default and closes.
            WindowMinimizeOption enumValue = (WindowMinimizeOption)Enum.Parse(typeof(WindowMinimizeOption), setting);
            switch (enumValue)
            {
                case WindowMinimizeOption.MinimizeToSystemTray:
                    // The tray icon is set up before Hide, so the window leaves the taskbar only
                    // once the icon is visible.
                    ConfigureNotifyIcon();
                    Hide();
                    break;
                case WindowMinimizeOption.Minimize:
                    // A tray icon left from an earlier hide is made invisible, so the window is
                    // reachable only from the taskbar.
                    if (null != notifyicon)
                        notifyicon.Visible = false;
                    global::Microsoft.Windows.Shell.SystemCommands.MinimizeWindow(this);
                    break;
                case WindowMinimizeOption.Close:
                default:
                    CloseWindow();
                    break;
            }

        }

        /// <summary>
        /// notifyIcon Configuration
        /// </summary>
        private void ConfigureNotifyIcon()
        {
            // The existing icon is reused, and Visible is set again on every call.
            if (notifyicon == null)
                notifyicon = new NotifyIcon();

            notifyicon.Visible = true;
            if (configService.IsAgentModeEnabled)
            {
                // In agent mode, the icon is loaded from the pack resource and a toast offers the
                // settings command; no tooltip text is set on this branch.
                notifyicon.Icon = new Icon(Application.GetResourceStream(new Uri(AgentModeIconPath, UriKind.RelativeOrAbsolute)).Stream);

                dialogManager.OpenInformationToastDialog(
                    Properties.Resources.Message_AgentModeDescription,
                    Client.Library.Enumerations.FlareIconType.Information,
                    ApplicationShellViewModel.ShowSettingWindowCommand,
                    Properties.Resources.Message_Settings,
                    Properties.Resources.Message_AgentModeTitle,
                    DalteRix.Modules.WidgetModules.DialogWidget.Enumerations.ToastPosition.BottomRight);
            }
            else
            {
                // Outside agent mode, the standard icon and the hidden-window tooltip text are
                // used.
                notifyicon.Icon = Properties.Resources.SoftFlare;
                notifyicon.Text = Properties.Resources.HiddenNotifyText;
            }
            notifyicon.ContextMenuStrip = GetNotifyIconContextMenuStrip();
            notifyicon.DoubleClick += new EventHandler(notifyicon_DoubleClick);
        }

        /// <summary>
        /// Activate the shell when the notifyicon is double-clicked.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">click event arguments</param>
        private void notifyicon_DoubleClick(object sender, EventArgs e)
        {
            ActivateShell();
        }

        /// <summary>
        /// Right-click menu configuration.
        /// </summary>
        /// <returns>Context menu for notify icon.</returns>
        private ContextMenuStrip GetNotifyIconContextMenuStrip()
        {
            // The strip is reused, and its items are cleared before they are rebuilt, so repeated
            // calls do not duplicate entries.
            if (contextMenuStrip == null)
                contextMenuStrip = new ContextMenuStrip();
            try
            {
                contextMenuStrip.Items.Clear();

                var openSoftPhone = new ToolStripMenuItem(Properties.Resources.HiddenOpenFlare);
                openSoftPhone.Click += (sender, e) =>
                {
                    ActivateShell();
                };
                contextMenuStrip.Items.Add(openSoftPhone);

                var contextMenuItem = new ToolStripMenuItem(Properties.Resources.HiddenExit);
                contextMenuItem.Click += (sender, e) =>
                {
                    // Setting the flag first makes the closing handler close the window instead of
                    // hiding it again.
                    CanCloseApplication = true;
                    CloseWindow();
                };
                contextMenuStrip.Items.Add(contextMenuItem);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the strip is still returned and may be empty or partly
                // filled.
                logger.Write(TraceEventType.Error, ex, ex.Message);
            }

            return contextMenuStrip;
        }

        private void CloseWindow()
        {
            // The session service is resolved on each call. The tray icon is disposed only when no
            // session is active; otherwise it stays while Close proceeds.
            ISessionService sessionService = ServiceLocator.Current.GetInstance<ISessionService>();

            if (sessionService != null && !sessionService.HasActiveSession())
            {
                if (notifyicon != null)
                {
                    notifyicon.Dispose();
                }
            }

            Close();
        }

        static int LOWORD(int n)
        {
            // Keeps the low 16 bits; for example, 0x0001F063 becomes 0xF063.
            return (n & 0xffff);
        }

        private void ValidateUserConfig()
        {
            // The three settings are read only to force their files to load, because a corrupt
            // user.config raises ConfigurationErrorsException on first access.
            string path = string.Empty;
            try
            {
                string cultureName = global::Flare.SettingsView.Properties.Settings.Default.LocalizationDisplayCultureName;
                double windowHeight = DalteRix.Shell.Properties.Settings.Default.PreferredWindowHeight;
                string selfViewPosition = global::Flare.VideoView.Properties.Settings.Default.SelfViewPosition;
            }
            catch (ConfigurationErrorsException ex)
            {
                logger.Write(TraceEventType.Warning, "APP: user.config configuration exception, possible corruption {0}", ex);

                // The inner exception is preferred because it names the faulty file. The cast
                // assumes it is also a ConfigurationErrorsException.
                if (ex.InnerException != null)
                    path = ((ConfigurationErrorsException)ex.InnerException).Filename;
                else if (ex.Filename != null)
                    path = ex.Filename;

                if (!string.IsNullOrWhiteSpace(path))
                {
                    logger.Write(TraceEventType.Warning, "APP: process will attempt to cleanup and restart.");
                    // The bad file is deleted and a new instance starts with "/restart" followed
                    // directly by the current process id (for example "/restart4321"). This
                    // process then exits with code 0 before any window appears.
                    File.Delete(path);
                    Process.Start(Application.ResourceAssembly.Location, "/restart" + Process.GetCurrentProcess().Id);
                    Environment.Exit(0);
                }
                else
                {
                    // When no file name is known, nothing is deleted and startup continues with
                    // the settings in their failed state.
                    logger.Write(TraceEventType.Critical, "APP: Could not delete user.config. Manual deletion is required.");
                }
            }
        }


        #endregion
    }
}
