/*
 * Hosts one video stream in a WPF user control by linking a SingleStreamVideoViewModel to an
 * embedded Windows Forms panel. Assigning ViewModel makes it the DataContext and hands the view
 * model the panel's native window handle as a decimal string. ViewModel must therefore be assigned
 * before SetVideo or UnsetVideo, which only forward to it.
 */
using System.Windows;
using System.Windows.Controls;
using VideoView.ViewModel;
using VideoView.VideoPresentation;

namespace VideoView.VideoControl
{
    /// <summary>
    /// Interaction logic for SingleStreamVideoControl.xaml
    /// </summary>
    public partial class SingleStreamVideoControl : UserControl, IVideo
    {
        private SingleStreamVideoViewModel viewModel;

        public SingleStreamVideoControl()
        {
            InitializeComponent();
        }

        public System.Windows.Forms.Panel VideoPanel { get { return videoPanel; } }
        public SingleStreamVideoViewModel ViewModel
        {
            get
            {
                // Read from DataContext on every get, so a DataContext set elsewhere shows up
                // here.
                viewModel = (SingleStreamVideoViewModel)this.DataContext;
                return viewModel;
            }
            set
            {
                this.DataContext = value;
                viewModel = (SingleStreamVideoViewModel)this.DataContext;
                viewModel.WindowHandle = VideoPanel.Handle.ToInt32().ToString();
            }
        }

        public void SetVideo()
        {
            this.ViewModel.SetVideo();
        }

        public void UnsetVideo()
        {
            this.ViewModel.UnsetVideo();
        }

        public void SetVideoVisibility( bool visible )
        {
            // Hidden, unlike Collapsed, keeps the view's layout space.
            videoView.Visibility = visible ? Visibility.Visible : Visibility.Hidden; 
        }
    }
}
