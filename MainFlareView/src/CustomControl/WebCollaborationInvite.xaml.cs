using System;
using System.Windows;
using System.Windows.Controls;
using Flare.SessionService.Interfaces;

namespace MainFlareView.CustomControl
{
    /// <summary>
    /// Interaction logic for WebCollaborationInvite.xaml: asks the user to join a moderator's web
    /// collaboration and reports the pressed button to <see cref="ClickHandler"/>.
    /// </summary>
    public partial class WebCollaborationInvite : UserControl
    {
        public enum ButtonType
        {
            Join,
            Decline
        }

        public WebCollaborationInvite()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Called with the pressed button; the invite hides itself first.
        /// </summary>
        public Action<ButtonType> ClickHandler { get; set; }

        public void ShowInviteForParticipant(IConferenceParticipant participant)
        {
            TextBlockInvite.Text = participant == null ? string.Empty : participant.DisplayName;
            Visibility = Visibility.Visible;
        }

        public void Hide()
        {
            Visibility = Visibility.Collapsed;
        }

        private void ButtonJoinClick(object sender, RoutedEventArgs e)
        {
            Report(ButtonType.Join);
        }

        private void ButtonDeclineClick(object sender, RoutedEventArgs e)
        {
            Report(ButtonType.Decline);
        }

        private void Report(ButtonType button)
        {
            Hide();
            if (ClickHandler != null)
                ClickHandler(button);
        }
    }
}
