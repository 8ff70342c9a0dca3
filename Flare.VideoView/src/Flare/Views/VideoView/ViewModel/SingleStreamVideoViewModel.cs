using Framework.Base;

namespace Flare.Views.VideoView.ViewModel
{
    /// <summary>
    /// View model of the single stream video control; it only says whether the control shows a
    /// video stream.
    /// </summary>
    public class SingleStreamVideoViewModel : ViewModelBase
    {
        private bool isVideoSet;

        public bool IsVideoSet
        {
            get { return this.isVideoSet; }
            private set { this.isVideoSet = value; this.OnPropertyChanged("IsVideoSet"); }
        }

        public void SetVideo()
        {
            this.IsVideoSet = true;
        }

        public void UnsetVideo()
        {
            this.IsVideoSet = false;
        }
    }
}
