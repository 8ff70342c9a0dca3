using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Flare.Views.VideoView.View;
using Flare.Views.VideoView.ViewModel;

namespace Flare.VideoView.Views
{
    /// <summary>
    /// The window that shows one session's media: the video of the call and, beside it, the web
    /// collaboration page. The window is reused for call after call, so closing only hides it.
    /// </summary>
    public class MediaContainerWindow : Window
    {
        private readonly ILogger logger;
        private MediaContainerViewModel viewModel;

        public MediaContainerWindow(Window parent, ILogger logger)
        {
            this.logger = logger;
            this.Title = "Video";
            this.Width = 560;
            this.Height = 360;
            this.ShowInTaskbar = true;
            if (parent != null && parent.IsLoaded)
            {
                this.Owner = parent;
            }

            this.VideoControl = new DualStreamVideoControl();
            this.VideoControl.ViewModel = new DualStreamVideoViewModel();
            this.CollabMediaComponent = new CollabMediaComponent();
            this.CollabMediaComponent.Visibility = Visibility.Collapsed;

            var videoButton = new Button { Content = Properties.Resources.ButtonText_Video };
            videoButton.SetBinding(IsEnabledProperty, new Binding("IsVideoButtonEnabled"));
            videoButton.Click += (sender, e) => this.ViewModel.OnVideoButtonClick();
            var pauseButton = new Button { Content = Properties.Resources.ButtonText_PauseVideo };
            pauseButton.SetBinding(IsEnabledProperty, new Binding("IsVideoActive"));
            pauseButton.Click += (sender, e) => this.ViewModel.OnPauseButtonClick();
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            buttons.Children.Add(videoButton);
            buttons.Children.Add(pauseButton);

            var panel = new DockPanel();
            DockPanel.SetDock(buttons, Dock.Bottom);
            panel.Children.Add(buttons);
            DockPanel.SetDock(this.CollabMediaComponent, Dock.Right);
            panel.Children.Add(this.CollabMediaComponent);
            panel.Children.Add(this.VideoControl);
            this.Content = panel;
        }

        /// <summary>
        /// The video part of the window.
        /// </summary>
        public DualStreamVideoControl VideoControl { get; private set; }

        /// <summary>
        /// The web collaboration part of the window.
        /// </summary>
        public CollabMediaComponent CollabMediaComponent { get; private set; }

        public MediaContainerViewModel ViewModel
        {
            get { return this.viewModel; }
            set
            {
                this.viewModel = value;
                this.DataContext = value;
            }
        }

        /// <summary>
        /// Prepares the window for a newly attached session: the collaboration part is hidden
        /// and, when asked, the window moves to the top centre of the work area.
        /// </summary>
        public void ApplyInitialUITreatment(bool moveToTopLocation)
        {
            this.CollabMediaComponent.Visibility = Visibility.Collapsed;
            if (moveToTopLocation)
            {
                Rect workArea = SystemParameters.WorkArea;
                this.WindowStartupLocation = WindowStartupLocation.Manual;
                this.Top = workArea.Top;
                this.Left = workArea.Left + (workArea.Width - this.Width) / 2;
            }
        }

        /// <summary>
        /// Shows or hides the web collaboration part of the window.
        /// </summary>
        public void ShowCollaboration(bool show)
        {
            this.CollabMediaComponent.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Closing the window hides it, so that it stays available for the next session.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            this.logger.Write(TraceEventType.Information, "Media container window hidden instead of closed");
            this.Hide();
        }
    }
}
