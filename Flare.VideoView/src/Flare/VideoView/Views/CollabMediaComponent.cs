using System.Windows.Controls;

namespace Flare.VideoView.Views
{
    /// <summary>
    /// The web collaboration part of a media container window: a frame in which the conference's
    /// collaboration page is opened.
    /// </summary>
    public class CollabMediaComponent : UserControl
    {
        /// <summary>
        /// The frame showing the collaboration page; its NavigationService opens the pages.
        /// </summary>
        public readonly Frame innerBrowser;

        public CollabMediaComponent()
        {
            this.innerBrowser = new Frame();
            this.innerBrowser.NavigationUIVisibility = System.Windows.Navigation.NavigationUIVisibility.Hidden;
            this.Content = this.innerBrowser;
        }
    }
}
