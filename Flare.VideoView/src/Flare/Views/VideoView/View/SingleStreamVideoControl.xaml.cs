/*
 * A WPF control for a single video stream. Its SetVideo and UnsetVideo calls go straight to the
 * SingleStreamVideoViewModel held as its DataContext, and it exposes its Windows Forms video panel
 * and a switch for the video view's visibility.
 */
using System.Windows;
using System.Windows.Controls;


using Flare.Views.VideoView.ViewModel;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;

namespace Flare.Views.VideoView.View
{
    /// <summary>
    /// Interaction logic for SingleStreamVideoControl.xaml
    /// </summary>
    public partial class SingleStreamVideoControl : UserControl
    {
        private SingleStreamVideoViewModel viewModel;
        
        public SingleStreamVideoControl()
        {
            InitializeComponent();
        }

        public System.Windows.Forms.Panel VideoPanel
        {
            get
            {
                return videoPanel;
            }
        }
        /// <summary>
        /// Exposes the view model in terms of the correct type
        /// </summary>
        public SingleStreamVideoViewModel ViewModel
        {
            // DataContext is read again each time, so this throws if the DataContext is another
            // type and returns null if none is set.
            get
            {
                this.viewModel = (SingleStreamVideoViewModel)this.DataContext;
                return this.viewModel;
            }
            set
            {
                this.DataContext = value;
                this.viewModel = (SingleStreamVideoViewModel)this.DataContext;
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

        public void SetVideoVisibility(bool visible)
        {
            // Hidden rather than Collapsed keeps the view's layout space reserved while it is not
            // shown.
            videoView.Visibility = visible ? Visibility.Visible : Visibility.Hidden;
        }
    }
}
