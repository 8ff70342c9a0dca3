using System.ComponentModel;

namespace VideoView.ViewModel
{
    /// <summary>
    /// View model of the single stream video control: the native handle of its video panel and
    /// whether a video stream is shown in it.
    /// </summary>
    public class SingleStreamVideoViewModel : INotifyPropertyChanged
    {
        private bool isVideoSet;

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        /// <summary>
        /// Native handle (decimal string) of the panel the video is drawn into.
        /// </summary>
        public string WindowHandle { get; set; }

        public bool IsVideoSet
        {
            get { return this.isVideoSet; }
            private set
            {
                this.isVideoSet = value;
                this.PropertyChanged(this, new PropertyChangedEventArgs("IsVideoSet"));
            }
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
