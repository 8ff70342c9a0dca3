using System;
using System.Windows.Threading;
using Framework.Base;

namespace CommonViews.ViewModel
{
    /// <summary>
    /// One corner notice. It starts fading out a few seconds after it is shown (unless the mouse
    /// rests on it); when the fade-out ends or the user closes it, CloseToastTriggered is raised.
    /// </summary>
    public class InfoToastDialogControlViewModel : ViewModelBase
    {
        /// <summary>
        /// How long a notice stays before it fades out.
        /// </summary>
        private static readonly TimeSpan DisplayTime = TimeSpan.FromSeconds(5);

        private readonly DispatcherTimer fadeOutTimer;
        private bool showInfoToast;
        private bool isFadingOut;

        public InfoToastDialogControlViewModel(string infoText)
        {
            this.InfoText = infoText;
            this.fadeOutTimer = new DispatcherTimer { Interval = DisplayTime };
            this.fadeOutTimer.Tick += (sender, e) => this.FadeOutNow();
        }

        public event EventHandler CloseToastTriggered;

        public string InfoText { get; private set; }

        /// <summary>
        /// Showing starts the fade-out timer; hiding closes the notice.
        /// </summary>
        public bool ShowInfoToast
        {
            get { return this.showInfoToast; }
            set
            {
                if (this.showInfoToast == value)
                    return;

                this.showInfoToast = value;
                this.NotifyOfPropertyChanged(() => this.ShowInfoToast);
                if (value)
                {
                    this.fadeOutTimer.Start();
                }
                else
                {
                    this.fadeOutTimer.Stop();
                    var handler = this.CloseToastTriggered;
                    if (handler != null)
                        handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// True while the view plays the fade-out.
        /// </summary>
        public bool IsFadingOut
        {
            get { return this.isFadingOut; }
            private set
            {
                this.isFadingOut = value;
                this.NotifyOfPropertyChanged(() => this.IsFadingOut);
            }
        }

        /// <summary>
        /// Keeps the notice: stops the timer and a running fade-out.
        /// </summary>
        public void StopFadeOutTimer()
        {
            this.fadeOutTimer.Stop();
            this.IsFadingOut = false;
        }

        public void FadeOutNow()
        {
            this.fadeOutTimer.Stop();
            this.IsFadingOut = true;
        }

        /// <summary>
        /// Called by the view when the fade-out has ended; closes the notice.
        /// </summary>
        public void PerformPostFadeOutAnimation()
        {
            this.IsFadingOut = false;
            this.ShowInfoToast = false;
        }
    }
}
