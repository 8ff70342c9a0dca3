using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Practices.Prism.Events;
using Microsoft.Windows.Shell;
using InstantMessageView.ViewModels;
using CommonViews;
using System.Runtime.InteropServices;

namespace InstantMessageView.Views
{
    /// <summary>
    /// Interaction logic for InstantMessageWindow.xaml
    /// </summary>
    public partial class InstantMessageWindow : ResizeableWindow
    {
        /// <summary>
        /// Set only by the constructor or the public setter; the paste handler and the maximize
        /// handler both read it, so replacing it does not move the caret subscription made in the
        /// constructor.
        /// </summary>
        private IInstantMessageWindowViewModel instantMessageWindowViewModel;

        public InstantMessageWindow(IInstantMessageWindowViewModel instantMessageWindowViewModel)
        {
            InitializeComponent();

            this.instantMessageWindowViewModel = instantMessageWindowViewModel;
            // Subscribed before DataContext is set so the view model can move the caret in
            // UserEntryField as soon as bindings start pushing text.
            instantMessageWindowViewModel.CaretPositionSetting += new EventHandler<DataEventArgs<int>>(CaretPositionSettingEventHandler);
            this.DataContext = instantMessageWindowViewModel;
        }

        public IInstantMessageWindowViewModel InstantMessageWindowViewModel
        {
            get { return instantMessageWindowViewModel; }
            set { instantMessageWindowViewModel = value; }
        }

        /// <summary>
        /// Create an instant message window closing event
        /// </summary>
        public event EventHandler InstantMessageWindowClosing = delegate { };
        /// <summary>
        /// The event starts with an empty delegate, so raising it never needs a null check even
        /// with no subscribers.
        /// </summary>
        protected void OnInstantMessageWindowClosing(EventArgs e)
        {
            InstantMessageWindowClosing(this, e);
        }

        /// <summary>
        /// Start flashing the instant message window.
        /// </summary>
        public void StartFlashingContinuous()
        {
            // Flags All plus Timer flash caption and taskbar button until a Stop call; a zero
            // timeout uses the default blink rate.
            FlashWInfo flashWInfo = new FlashWInfo();
            flashWInfo.structSize = Marshal.SizeOf(typeof(FlashWInfo));
            // The handle is zero until the window has been shown, so flashing before then has no
            // target.
            flashWInfo.windowHandle = new WindowInteropHelper(this).Handle;
            flashWInfo.flashStatusFlags = (int)(FlashWInfoFlags.All | FlashWInfoFlags.Timer);
            flashWInfo.flashTimeout = 0;
            FlashWindowEx(ref flashWInfo);
        }

        /// <summary>
        /// Stop flashing the window.
        /// </summary>
        public void StopFlashing()
        {
            // Stop is zero, which ends any flashing started by StartFlashingContinuous.
            FlashWInfo flashWInfo = new FlashWInfo();
            flashWInfo.structSize = Marshal.SizeOf(typeof(FlashWInfo));
            flashWInfo.windowHandle = new WindowInteropHelper(this).Handle;
            flashWInfo.flashStatusFlags = (int)FlashWInfoFlags.Stop;
            flashWInfo.flashTimeout = 0;
            FlashWindowEx(ref flashWInfo);
        }
        [DllImport("user32.dll")]
        public static extern Int32 FlashWindowEx(ref FlashWInfo pfwi);

        /// <summary>
        /// Handler for the Minimize executed by the commandbinding
        /// </summary>
        private void MinimizeWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            Microsoft.Windows.Shell.SystemCommands.MinimizeWindow(Window.GetWindow(this));
        }

        /// <summary>
        /// Handler for the Maximize executed by the commandbinding
        /// </summary>
        private void MaximizeWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Maximize toggles: a second press restores the window, and IsWindowMaximized is kept
            // in step for bindings.
            Window currentWindow = Window.GetWindow(this);
            if (currentWindow.WindowState == WindowState.Maximized)
            {
                Microsoft.Windows.Shell.SystemCommands.RestoreWindow(currentWindow);
                InstantMessageWindowViewModel.IsWindowMaximized = false;
            }
            else
            {
                Microsoft.Windows.Shell.SystemCommands.MaximizeWindow(currentWindow);
                InstantMessageWindowViewModel.IsWindowMaximized = true;
            }
        }

        /// <summary>
        /// Handler for the Close executed by the commandbinding
        /// </summary>
        private void CloseWindowExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Close only raises InstantMessageWindowClosing; whoever subscribes decides whether
            // and how the window actually closes.
            OnInstantMessageWindowClosing(EventArgs.Empty);
        }

        /// <summary>
        /// Handler for the Paste executed by the commandbinding
        /// </summary>
        private void PasteExecutedEventHandler(object sender, ExecutedRoutedEventArgs e)
        {
            // Pasting is handed to the view model with the current caret index so it can insert
            // the text itself; the default paste does not run here.
            instantMessageWindowViewModel.PasteClipboardText((sender as TextBox).CaretIndex);
        }

        /// <summary>
        /// Handler for the activated event
        /// </summary>
        private void WindowActivatedEventHandler(object sender, EventArgs e)
        {
            // Any activation ends flashing, so the user bringing the window forward is enough to
            // acknowledge it.
            StopFlashing();
        }

        /// <summary>
        /// Handler for the event to set the user entry box's caret position
        /// </summary>
        private void CaretPositionSettingEventHandler(object sender, DataEventArgs<int> e)
        {
            // Raised by the view model after it changes SentIM, typically after a paste, to put
            // the caret where the inserted text ends.
            UserEntryField.CaretIndex = e.Value;
        }
    }
}
