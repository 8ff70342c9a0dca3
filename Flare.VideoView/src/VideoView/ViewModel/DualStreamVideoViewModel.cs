using System.ComponentModel;
using VideoView.VideoPresentation;

namespace VideoView.ViewModel
{
    /// <summary>
    /// View model of the dual stream video control: the remote video fills the control and the
    /// self view (picture in picture) sits in its bottom right corner.
    /// </summary>
    public class DualStreamVideoViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The self view is this fraction of the control's size.
        /// </summary>
        private const double PipRatio = 0.25;

        private double pipLeft;
        private double pipTop;

        public DualStreamVideoViewModel(VideoWindow videoWindow)
        {
            this.VideoWindow = videoWindow;
            this.AspectRatio = 16.0 / 9.0;
        }

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// The window the control is shown in.
        /// </summary>
        public VideoWindow VideoWindow { get; private set; }

        public string LocalWindowHandle { get; set; }

        public string RemoteWindowHandle { get; set; }

        /// <summary>
        /// Width divided by height of the video frames.
        /// </summary>
        public double AspectRatio { get; set; }

        public double WindowActualHeight { get; set; }

        public double WindowActualWidth { get; set; }

        public double LocalWindowActualHeight { get; set; }

        public double LocalWindowActualWidth { get; set; }

        public double RemoteWindowActualHeight { get; set; }

        public double RemoteWindowActualWidth { get; set; }

        public double PipWidth { get; private set; }

        public double PipHeight { get; private set; }

        public double PipLeft
        {
            get { return this.pipLeft; }
            private set { this.pipLeft = value; this.PropertyChanged(this, new PropertyChangedEventArgs("PipLeft")); }
        }

        public double PipTop
        {
            get { return this.pipTop; }
            private set { this.pipTop = value; this.PropertyChanged(this, new PropertyChangedEventArgs("PipTop")); }
        }

        public void UpdatePIPSizing(double width, double height)
        {
            this.PipWidth = width * PipRatio;
            this.PipHeight = height * PipRatio;
        }

        /// <summary>
        /// Puts the self view in the bottom right corner of the control.
        /// </summary>
        public void ApplyPIPLocation()
        {
            this.PipLeft = this.WindowActualWidth - this.PipWidth;
            this.PipTop = this.WindowActualHeight - this.PipHeight;
        }
    }
}
