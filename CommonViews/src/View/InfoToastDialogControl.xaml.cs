using System.Windows.Controls;
using System.Windows;
using CommonViews.ViewModel;
using System;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media.Animation;

namespace CommonViews.View
{
    /// <summary>
    /// Interaction logic for InfoToastDialogControl.xaml
    /// Toast dialog to display general information
    /// </summary>
    
    public partial class InfoToastDialogControl : UserControl
    {
        public InfoToastDialogControl()
        {
            // Also hooks the fade-out storyboard's Completed event to PostFadeOutAnimationHandle.
            InitializeComponent();
            DataContextChanged += (sender, e) =>
            {
                var model = e.NewValue as InfoToastDialogControlViewModel;
                if (model != null)
                    model.PropertyChanged += ModelPropertyChanged;
            };
        }

        /// <summary>
        /// Plays the fade-out while the view model says so (IsFadingOut); the mouse resting on the
        /// notice stops it.
        /// </summary>
        void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsFadingOut")
                return;
            var fadeOut = (Storyboard)Resources["FadeOutStoryboard"];
            if (((InfoToastDialogControlViewModel)sender).IsFadingOut)
                fadeOut.Begin(this, true);
            else
                fadeOut.Remove(this);
        }

        // When you click the close button on the toast, hide it
        void CloseToastDialogButton_Click(object sender, RoutedEventArgs e)
        {
            ((InfoToastDialogControlViewModel)DataContext).ShowInfoToast = false;
        }

        /// <summary>
        /// Unfortunately there is no trigger to activate a module action w/o writing code like this
        /// </summary>
        void PostFadeOutAnimationHandle(object sender, EventArgs args)
        {
            ((InfoToastDialogControlViewModel)DataContext).PerformPostFadeOutAnimation();
        }

        private void UserControl_MouseEnter(object sender, MouseEventArgs e)
        {
            // Mouse events can arrive while DataContext is null or holds another type, so the cast
            // is guarded here, unlike in the click handlers.
            if ((DataContext != null) && (DataContext is InfoToastDialogControlViewModel))
            {
                ((InfoToastDialogControlViewModel)DataContext).StopFadeOutTimer();
            }
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving starts the fade-out at once rather than restarting the timer stopped on
            // enter.
            if ((DataContext != null) && (DataContext is InfoToastDialogControlViewModel))
            {
                ((InfoToastDialogControlViewModel)DataContext).FadeOutNow();
            }
        }
    }
}
