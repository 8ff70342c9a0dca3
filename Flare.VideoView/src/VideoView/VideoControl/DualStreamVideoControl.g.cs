#pragma warning disable 1591

namespace VideoView.VideoControl {
    
    
    /// <summary>
    /// DualStreamVideoControl
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class DualStreamVideoControl : System.Windows.Controls.UserControl, VideoView.VideoPresentation.IVideo, System.Windows.Markup.IComponentConnector {
        
        VideoView.ViewModel.DualStreamVideoViewModel viewModel;
        
        #line 8 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Controls.Grid VideoGrid;
        
        #line default
        #line hidden
        
        
        #line 12 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Controls.Grid RemoteWindow;
        
        #line default
        #line hidden
        
        
        #line 21 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Controls.Grid CenteredVideoPauseIcon;
        
        #line default
        #line hidden
        
        
        #line 34 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Forms.Integration.WindowsFormsHost remoteView;
        
        #line default
        #line hidden
        
        
        #line 35 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Forms.Panel remotePanel;
        
        #line default
        #line hidden
        
        
        #line 37 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Controls.Grid LocalWindow;
        
        #line default
        #line hidden
        
        
        #line 51 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Forms.Integration.WindowsFormsHost localView;
        
        #line default
        #line hidden
        
        
        #line 52 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
        internal System.Windows.Forms.Panel localPanel;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;

        /// <summary>
        /// DualStreamVideoControl
        /// </summary>
        public DualStreamVideoControl() {
            this.InitializeComponent();
        }

        public VideoView.ViewModel.DualStreamVideoViewModel ViewModel {
            get
            {
                viewModel = (VideoView.ViewModel.DualStreamVideoViewModel)DataContext;
                return viewModel;
            }
            set
            {
                DataContext = value;
                viewModel = (VideoView.ViewModel.DualStreamVideoViewModel)DataContext;
                viewModel.LocalWindowHandle = this.LocalPanel.Handle.ToInt32().ToString();
                viewModel.RemoteWindowHandle = this.RemotePanel.Handle.ToInt32().ToString();
            }
        }

        public System.Windows.Forms.Panel LocalPanel
        {
            get { return localPanel; }
        }

        public System.Windows.Forms.Panel RemotePanel
        {
            get { return remotePanel; }
        }

        /// <summary>
        /// Update the dimensions of the video container so that its aspect ratio matches
        /// the aspect ratio of the video player.
        /// </summary>
        public void UpdateSize(int frameWidth, int frameHeight)
        {
            if ((frameWidth == 0) || (frameHeight == 0))
                return;
            CalcVideoControlSize(frameWidth, frameHeight);
            this.ViewModel.UpdatePIPSizing(this.Width, this.Height);
            this.ViewModel.WindowActualHeight = this.Height;
            this.ViewModel.WindowActualWidth = this.Width;
            this.ViewModel.LocalWindowActualHeight = LocalWindow.ActualHeight;
            this.ViewModel.LocalWindowActualWidth = LocalWindow.ActualWidth;
            this.ViewModel.RemoteWindowActualHeight = RemoteWindow.ActualHeight;
            this.ViewModel.RemoteWindowActualWidth = RemoteWindow.ActualWidth;

            ViewModel.ApplyPIPLocation();  //When the OSD changes we need to recalc the PIP location
        }

        private void CalcVideoControlSize(int frameWidth, int frameHeight)
        {
            //for frame sizes of four and below set the size to zero (just hide the video).
            if ((frameWidth < 0) || (frameHeight < 0)) //we should never have any negative value but lets double check anyway.
            {
                frameWidth = 0;
                frameHeight = 0;
            }

            double width = this.ActualWidth;
            double height = this.ActualHeight;

            //sometimes the values are so small that we need to throw away the values
            if ((frameWidth <= 4) || (frameHeight <= 4))
            {
                width = 0;
                height = 0;
            }
            else
            {
                //all we have to do is calculate the new size of the window here
                frameHeight = 270;
                frameWidth = 520;

                VideoGeometry.CalcInscribed(frameWidth, frameHeight, ViewModel.AspectRatio, ref width, ref height);
            }

            this.Width = (int)width;
            this.Height = (int)height;
            viewModel.VideoWindow.videoSurface.VideoContainer.UpdateSize(this.Width, this.Height);
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/VideoView;component/videocontrol/dualstreamvideocontrol.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\VideoControl\DualStreamVideoControl.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.VideoGrid = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.RemoteWindow = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.CenteredVideoPauseIcon = ((System.Windows.Controls.Grid)(target));
            return;
            case 4:
            this.remoteView = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            return;
            case 5:
            this.remotePanel = ((System.Windows.Forms.Panel)(target));
            return;
            case 6:
            this.LocalWindow = ((System.Windows.Controls.Grid)(target));
            return;
            case 7:
            this.localView = ((System.Windows.Forms.Integration.WindowsFormsHost)(target));
            return;
            case 8:
            this.localPanel = ((System.Windows.Forms.Panel)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
