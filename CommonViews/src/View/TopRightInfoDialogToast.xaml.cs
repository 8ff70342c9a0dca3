/*
 * A window that holds info toasts, pinned to the top right of the work area. The view model passed
 * in becomes the data context. When the DoHideWindow dependency property becomes true, its change
 * callback hides the window. Each size change moves the window back against the right edge.
 */
using System.Windows;
using CommonViews.ViewModel;

namespace CommonViews.View
{
    public partial class TopRightInfoDialogToast
    {
        /// <summary>
        /// The change callback runs on every change of value. It only acts on true, so setting
        /// false does not show the window again.
        /// </summary>
        public static readonly DependencyProperty DoHideWindowProperty =
            DependencyProperty.Register(
                "DoHideWindow", 
                typeof(bool), 
                typeof(TopRightInfoDialogToast),
                new FrameworkPropertyMetadata(ChangeDoHideWindowProperty));

        public TopRightInfoDialogToast(TopRightInfoDialogToastViewModel viewModel)
        {
            InitializeComponent();

            Model = viewModel;
        }
        
        public TopRightInfoDialogToastViewModel Model
        {
            get
            {
                return this.DataContext as TopRightInfoDialogToastViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public bool DoHideWindow
        {
            get { return (bool)GetValue(DoHideWindowProperty); }
            set { SetValue(DoHideWindowProperty, value); }
        }

        private static void ChangeDoHideWindowProperty(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            var window = source as TopRightInfoDialogToast;
            if (window != null)
            {
                // The static callback only gets the DependencyObject, so it casts back to this
                // window to call the instance method.
                window.ProcessDoHideWindowProperty((bool)e.NewValue);
            }
        }

        private void ProcessDoHideWindowProperty(bool doHideWindow)
        {
            if (doHideWindow)
            {
                Hide();
            }
        }

        private void WindowSizeChanged(object sender, RoutedEventArgs args)
        {
            // Aligns the right edge with the work area: a work area 1920 wide and a window 300
            // wide give Left = 1620.
            Left = SystemParameters.WorkArea.Width - this.ActualWidth;
            Top = 0;
        }
    }
}
