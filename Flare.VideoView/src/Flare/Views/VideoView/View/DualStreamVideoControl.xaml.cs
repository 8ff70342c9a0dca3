/*
 * A WPF control with two GMEVideoControl panels, local and remote, that keeps a
 * DualStreamVideoViewModel, held as its DataContext, supplied with their native handles and sizes.
 * ViewModel must be assigned first, because UpdateSize reads the aspect ratio and
 * picture-in-picture data from it. UpdateSize resizes the control, copies the control and window
 * sizes into the view model, then has it place the picture-in-picture window.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Flare.Views.VideoView.Constants;
using Flare.Views.VideoView.ViewModel;
using GMEVideoControlNamespace;

namespace Flare.Views.VideoView.View
{
    /// <summary>
    /// Interaction logic for DualStreamVideoControl.xaml
    /// </summary>
    public partial class DualStreamVideoControl : UserControl
    {
        /// <summary>
        /// Both ViewModel accessors overwrite this from DataContext before it is used.
        /// </summary>
        private DualStreamVideoViewModel viewModel;

        public DualStreamVideoControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the view model in terms of the correct type
        /// </summary>
        public DualStreamVideoViewModel ViewModel
        {
            // DataContext is cast again on every read, so a DataContext of another type throws
            // InvalidCastException and a missing one returns null.
            get 
            { 
                this.viewModel = (DualStreamVideoViewModel)this.DataContext; 
                return this.viewModel;
            }
            set
            {
                this.DataContext = value; 
                this.viewModel = (DualStreamVideoViewModel)this.DataContext;
                // Each panel's settings pointer becomes an IntPtr, then a 32-bit integer, and
                // reaches the view model as its decimal string. A null value fails here, because
                // the handles are written through it straight away.
                this.viewModel.LocalWindowHandle = ((IntPtr)LocalPanel.m_pGMEVideoControlSettings).ToInt32().ToString();
                this.viewModel.RemoteWindowHandle = ((IntPtr)RemotePanel.m_pGMEVideoControlSettings).ToInt32().ToString();
            }
        }

        /// <summary>
        /// Accessor for Local panel
        /// </summary>
        public GMEVideoControl LocalPanel
        {
            get
            {
                return this.localPanel;
            }
        }

        /// <summary>
        /// Accessor for Remote panel
        /// </summary>
        public GMEVideoControl RemotePanel
        {
            get
            {
                return this.remotePanel;
            }
        }

        /// <summary>
        /// Updates sizing for video window in response to frame size updates.
        /// </summary>
        /// <param name="frameWidth"></param>
        /// <param name="frameHeight"></param>
        public void UpdateSize(int frameWidth, int frameHeight)
        {
            // A zero in either dimension leaves the size and the view model unchanged. Negative
            // values continue and are clamped to zero below.
            if (frameWidth == 0 || frameHeight == 0)
            {
                return;
            }

            CalcVideoControlSize(frameWidth, frameHeight);

            // update the ViewModel before calling ApplyPIPLocation()
            this.ViewModel.UpdatePIPSizing(this.Height);
            this.ViewModel.WindowActualHeight = this.Height;
            this.ViewModel.WindowActualWidth = this.Width;
            this.ViewModel.LocalWindowActualHeight = LocalWindow.ActualHeight;
            this.ViewModel.LocalWindowActualWidth = LocalWindow.ActualWidth;
            this.ViewModel.RemoteWindowActualHeight = RemoteWindow.ActualHeight;
            this.ViewModel.RemoteWindowActualWidth = RemoteWindow.ActualWidth;

            this.ViewModel.ApplyPIPLocation();

        }

        private void CalcVideoControlSize(int frameWidth, int frameHeight)
        {
            int xWidth = frameWidth;
            int xHeight = frameHeight;

            xWidth = (xWidth < 0 ? 0 : xWidth);
            xHeight = (xHeight < 0 ? 0 : xHeight);

            System.Windows.Size inscribedSize = new System.Windows.Size();
            // The frame size only decides whether video is shown at all. Any frame larger than 4
            // by 4 gets the same maximum box, fitted to the aspect ratio, so 640x480 and 1920x1080
            // give the same size, while 4x480 or -1x480 gives 0x0.
            if (xWidth > 4 && xHeight > 4)
            {
                xHeight = VideoConstants.MaximumVideoControlHeight;
                xWidth = VideoConstants.MaximumVideoControlWidth;

                inscribedSize = VideoGeometry.CalcInscribed(xWidth, xHeight, this.ViewModel.AspectRatio);
            }
            else
            {
                inscribedSize.Width = 0;
                inscribedSize.Height = 0;
            }

            // Casting to int drops the fractional part of the inscribed size.
            this.Width = (int)inscribedSize.Width;
            this.Height = (int)inscribedSize.Height;
        }
    }
}
