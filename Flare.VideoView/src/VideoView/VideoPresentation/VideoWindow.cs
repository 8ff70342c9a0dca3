using System.Windows;
using System.Windows.Controls;
using VideoView.CustomControls;

namespace VideoView.VideoPresentation
{
    /// <summary>
    /// A window presenting video: its surface holds the resizing container that the video
    /// control sits in.
    /// </summary>
    public class VideoWindow : Window
    {
        public readonly VideoSurface videoSurface;

        public VideoWindow()
        {
            this.videoSurface = new VideoSurface();
            this.Content = this.videoSurface;
            this.SizeToContent = SizeToContent.WidthAndHeight;
        }
    }

    /// <summary>
    /// The content of a video window.
    /// </summary>
    public class VideoSurface : UserControl
    {
        public VideoSurface()
        {
            this.VideoContainer = new ResizingControl();
            this.Content = this.VideoContainer;
        }

        public ResizingControl VideoContainer { get; private set; }
    }
}
