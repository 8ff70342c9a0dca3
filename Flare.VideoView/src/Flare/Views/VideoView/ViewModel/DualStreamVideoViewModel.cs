using System;
using Flare.VideoService.Interfaces;
using Flare.VideoView.Properties;
using Framework.Base;

namespace Flare.Views.VideoView.ViewModel
{
    /// <summary>
    /// View model of the dual stream video control: the remote video fills the control and the
    /// self view (picture in picture) sits in the corner named by the SelfViewPosition setting.
    /// </summary>
    public class DualStreamVideoViewModel : ViewModelBase
    {
        /// <summary>
        /// The self view is this fraction of the control's height.
        /// </summary>
        private const double PipHeightRatio = 0.25;

        /// <summary>
        /// Gap between the self view and the control's edges.
        /// </summary>
        private const double PipMargin = 8;

        private double pipLeft;
        private double pipTop;
        private double pipWidth;
        private double pipHeight;

        public DualStreamVideoViewModel()
        {
            this.AspectRatio = 16.0 / 9.0;
        }

        /// <summary>
        /// Native handle (decimal string) of the self view surface, bound into the engine.
        /// </summary>
        public string LocalWindowHandle { get; set; }

        /// <summary>
        /// Native handle (decimal string) of the remote video surface, bound into the engine.
        /// </summary>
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

        public double PipLeft
        {
            get { return this.pipLeft; }
            set { this.pipLeft = value; this.OnPropertyChanged("PipLeft"); }
        }

        public double PipTop
        {
            get { return this.pipTop; }
            set { this.pipTop = value; this.OnPropertyChanged("PipTop"); }
        }

        public double PipWidth
        {
            get { return this.pipWidth; }
            set { this.pipWidth = value; this.OnPropertyChanged("PipWidth"); }
        }

        public double PipHeight
        {
            get { return this.pipHeight; }
            set { this.pipHeight = value; this.OnPropertyChanged("PipHeight"); }
        }

        /// <summary>
        /// Sizes the self view from the control's height, keeping the frame aspect ratio.
        /// </summary>
        public void UpdatePIPSizing(double height)
        {
            this.PipHeight = height * PipHeightRatio;
            this.PipWidth = this.PipHeight * this.AspectRatio;
        }

        /// <summary>
        /// Places the self view in the corner named by the SelfViewPosition setting; an unknown
        /// value keeps the bottom right corner.
        /// </summary>
        public void ApplyPIPLocation()
        {
            FlarePIPWindowLocation location;
            if (!Enum.TryParse(Settings.Default.SelfViewPosition, true, out location))
            {
                location = FlarePIPWindowLocation.BottomRight;
            }

            bool left = location == FlarePIPWindowLocation.TopLeft || location == FlarePIPWindowLocation.BottomLeft;
            bool top = location == FlarePIPWindowLocation.TopLeft || location == FlarePIPWindowLocation.TopRight;
            this.PipLeft = left ? PipMargin : Math.Max(0, this.WindowActualWidth - this.PipWidth - PipMargin);
            this.PipTop = top ? PipMargin : Math.Max(0, this.WindowActualHeight - this.PipHeight - PipMargin);
        }
    }
}
