using System;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

#region SuppressMessage

[module:
    SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Scope = "type", 
        Target = "SpotlightView.Toast.ToastIncomingCallPanel", 
        Justification = "Object is created from ToastIncomingCallPanelXaml.xaml with resources")]

#endregion SuppressMessage

namespace SpotlightView.CustomControl.Toast
{
    /// <summary>
    /// Interaction logic for WindowCallToast.xaml
    /// </summary>
    public partial class WindowCallToast : Window
    {
        /// <summary>
        /// Normal opacity.
        /// </summary>
        private const double normalOpacity = 1.0;

        /// <summary>
        /// Time to start fade in seconds.
        /// </summary>
        private const double StartFadeTime = 0.5;

        /// <summary>
        /// Normal time in milli seconds.
        /// </summary>
        private const double NormalTime = 120000.0;

        /// <summary>
        /// End fade time in seconds.
        /// </summary>
        private const double EndFadeTime = 3.0;

        /// <summary>
        /// Double animation instance.
        /// </summary>
        private DoubleAnimation animate;

        /// <summary>
        /// Timer instance.
        /// </summary>
        private Timer fadeOutTimer;

        /// <summary>
        /// Window is fading out or not.
        /// </summary>
        private bool fadingOut;

        /// <summary>
        /// Initializes a new instance of the WindowCallToast class.
        /// </summary>
        public WindowCallToast()
        {
            this.InitializeComponent();

            this.animate = new DoubleAnimation();
            this.animate.Completed += new System.EventHandler(this.AnimateCompleted);

            // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the handler
            // marshals to the dispatcher.
            this.fadeOutTimer = new Timer();
            // NormalTime is in milliseconds, so the toast stays up for 120000 ms, two minutes,
            // before fading.
            this.fadeOutTimer.Interval = NormalTime;
            this.fadeOutTimer.Elapsed += new ElapsedEventHandler(this.FadeOutTimerElapsed);
        }

        /// <summary>
        /// Adds call to toast.
        /// </summary>
        /// <param name="callerName">Name of the call.</param>
        /// <param name="contactImgUri">Image of the caller from contact.</param>
        /// <returns>CallToast instance.</returns>
        [SuppressMessage("Microsoft.Usage", "CA2301:EmbeddableTypesInContainersRule", MessageId = "System.Windows.Controls.DataTemplateCollection.Insert(System.Int32,System.Windows.DataTemplate)", Justification = "Microsoft strongly recommends disabling this rule because it does nothing useful.")]
        public ToastIncomingCallPanel AddCallToToast(string callerName, Uri contactImgUri)
        {
            ToastIncomingCallPanel call = new ToastIncomingCallPanel();
            call.CallerNameTextBlock.Text = callerName;
            call.ContactImageUri = contactImgUri;
            call.Opacity = normalOpacity;
            call.Visibility = Visibility.Visible;

            // New calls go to the top of the stack, above older ones.
            this.StackPanelCallToast.Children.Insert(0, call);

            // Stop fade out if its currently fading out.
            if (this.fadingOut)
            {
                // A new call cancels a fade already under way and restores full opacity, so the
                // window does not close as it arrives.
                this.StopFade();
            }

            // Stop and restart the timer that is used to auto hide the window.
            this.fadeOutTimer.Stop();
            // Stop then Start restarts the full two-minute countdown from this call.
            this.fadeOutTimer.Start();
            return call;
        }

        /// <summary>
        /// Method which removes a call from view.
        /// </summary>
        /// <param name="callToast">Instance of IncomingCallPanel that is to be removed.</param>
        /// <returns>Whether Window is empty or not.</returns>
        public bool RemoveCall(IncomingCallPanel callToast)
        {
            // The argument is typed IncomingCallPanel while calls are added as
            // ToastIncomingCallPanel; Remove does nothing if the element is not a child.
            this.StackPanelCallToast.Children.Remove(callToast);

            // If this is the last call, close window.
            if (this.StackPanelCallToast.Children.Count == 0)
            {
                this.CloseWindow();
            }

            // Returns true while calls remain, false once the window was hidden for being empty.
            return this.StackPanelCallToast.Children.Count > 0;
        }

        /// <summary>
        /// Fade out timer event handler.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="args">Elapsed args instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "args is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.FadeOutTimerElapsed(System.Object,System.Timers.ElapsedEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.FadeOutTimerElapsed(System.Object,System.Timers.ElapsedEventArgs):System.Void")]
        private void FadeOutTimerElapsed(object sender, ElapsedEventArgs args)
        {
            // Window members may only be used on the UI thread, so the call is reposted there with
            // the same arguments and run again.
            if (!this.CheckAccess())
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new ElapsedEventHandler(this.FadeOutTimerElapsed), sender, args);
                return;
            }

            // Fades from the current opacity, not from 1, so a partly faded window continues
            // smoothly.
            this.BeginFade(this.Opacity, 0.0, EndFadeTime);
        }

        /// <summary>
        /// Animation complete event handler.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="args">EventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "args is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.AnimateCompleted(System.Object,System.EventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.AnimateCompleted(System.Object,System.EventArgs):System.Void")]
        private void AnimateCompleted(object sender, EventArgs args)
        {
            // Close the window if we were fading out.
            if (this.fadingOut)
            {
                // Completion of a fade-in leaves the window open because fadingOut stays false.
                this.CloseWindow();
            }
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public void CloseWindow()
        {
            // Hides rather than closes, so the window can be shown and reused; the timer is
            // disposed only when the window is truly closed.
            if (this.fadeOutTimer != null)
            {
                this.fadeOutTimer.Stop();
            }

            this.Hide();
        }

        /// <summary>
        /// Event handler called when wndow is resized.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="args">RoutedEventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowSizeChanged(System.Object,System.Windows.RoutedEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "args is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowSizeChanged(System.Object,System.Windows.RoutedEventArgs):System.Void")]
        private void WindowSizeChanged(object sender, RoutedEventArgs args)
        {
            // Move the window to concide with the work area(basicly right above the task bar).
            this.Left = SystemParameters.WorkArea.Width - this.ActualWidth;
            // Places the bottom-right corner at the work area's corner; this uses width and height
            // only, so it assumes the work area starts at 0,0.
            this.Top = SystemParameters.WorkArea.Height - this.ActualHeight;
        }

        /// <summary>
        /// Event handler called when window is loaded.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="args">EventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowLoaded(System.Object,System.EventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "args is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowLoaded(System.Object,System.EventArgs):System.Void")]
        private void WindowLoaded(object sender, EventArgs args)
        {
            // Fade in the window.
            this.BeginFade(this.Opacity, 1, StartFadeTime);
        }

        /// <summary>
        /// Begin fade.
        /// </summary>
        /// <param name="from">Fade from.</param>
        /// <param name="to">Fade to.</param>
        /// <param name="time">Fade time.</param>
        private void BeginFade(double from, double to, double time)
        {
            // Only a falling opacity marks a fade-out; fading in never clears the flag, StopFade
            // does.
            if (from > to)
            {
                this.fadingOut = true;
            }

            this.animate.From = from;
            this.animate.To = to;
            // time is in seconds: 0.5 to fade in, 3.0 to fade out.
            this.animate.Duration = new Duration(TimeSpan.FromSeconds(time));
            // The same DoubleAnimation object is reused, so a new fade replaces any fade still
            // running.
            this.BeginAnimation(Window.OpacityProperty, this.animate);
        }

        /// <summary>
        /// Stop fade.
        /// </summary>
        private void StopFade()
        {
            // Passing null removes the animation so the local opacity value set next takes effect.
            this.BeginAnimation(UIElement.OpacityProperty, null);
            this.Opacity = normalOpacity;
            this.fadingOut = false;
        }

        /// <summary>
        /// Event handler called when close button is clicked.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">RoutedEventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.ButtonCloseClick(System.Object,System.Windows.RoutedEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.ButtonCloseClick(System.Object,System.Windows.RoutedEventArgs):System.Void")]
        private void ButtonCloseClick(object sender, RoutedEventArgs e)
        {
            this.CloseWindow();
        }

        /// <summary>
        /// Window closed event handler.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">EventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowClosed(System.Object,System.EventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowClosed(System.Object,System.EventArgs):System.Void")]
        private void WindowClosed(object sender, EventArgs e)
        {
            this.fadeOutTimer.Dispose();
        }

        /// <summary>
        /// Window closing event handler.
        /// </summary>
        /// <param name="sender">Object which raised event.</param>
        /// <param name="e">EventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowClosing(System.Object,System.ComponentModel.CancelEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowClosing(System.Object,System.ComponentModel.CancelEventArgs):System.Void")]
        private void WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Mouse enter event handler.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">MouseEventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowMouseEnter(System.Object,System.Windows.Input.MouseEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowMouseEnter(System.Object,System.Windows.Input.MouseEventArgs):System.Void")]
        private void WindowMouseEnter(object sender, MouseEventArgs e)
        {
            // While the pointer is over the toast it neither fades nor counts down.
            this.StopFade();
            this.fadeOutTimer.Stop();
        }

        /// <summary>
        /// Mouse leave event handler. 
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">MouseEventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowMouseLeave(System.Object,System.Windows.Input.MouseEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowMouseLeave(System.Object,System.Windows.Input.MouseEventArgs):System.Void")]
        private void WindowMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving starts a fade-out at once rather than restarting the timer.
            this.BeginFade(this.Opacity, 0, EndFadeTime);
        }

        /// <summary>
        /// Custom background mouse event handler.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">MouseButtonEventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.CustomBackgroundMouseLeftButtonDown(System.Object,System.Windows.Input.MouseButtonEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.CustomBackgroundMouseLeftButtonDown(System.Object,System.Windows.Input.MouseButtonEventArgs):System.Void")]
        private void CustomBackgroundMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove must run while the left button is down, which this handler guarantees.
            this.DragMove();
        }

        /// <summary>
        /// Window key down event handler.
        /// </summary>
        /// <param name="sender">Object which raised this event.</param>
        /// <param name="e">KeyEventArgs instance.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "e is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowKeyDown(System.Object,System.Windows.Input.KeyEventArgs):System.Void")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "sender is internal class over which we have max control.", Scope = "member", Target = "SpotlightView.Toast.WindowCallToast.WindowKeyDown(System.Object,System.Windows.Input.KeyEventArgs):System.Void")]
        private void WindowKeyDown(object sender, KeyEventArgs e)
        {
        }
    }
}
