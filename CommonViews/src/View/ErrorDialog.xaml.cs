/*
 * A modal error window bound through its data context to an IErrorDialogViewModel. ShowErrorDialog
 * subscribes to the view model's ErrorDialogClosing event and then blocks in ShowDialog. It stays
 * blocked until the handler unsubscribes and closes the window.
 */
using System.Windows;
using CommonViews.ViewModel;

namespace CommonViews.View
{
    public partial class ErrorDialog
    {
        public ErrorDialog()
        {
            InitializeComponent();

            // A main window that has not been shown yet (an error during start-up) can't own it.
            if (Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible)
                Owner = Application.Current.MainWindow;
        }

       public IErrorDialogViewModel ErrorDialogViewModel
        {
            get { return this.DataContext as IErrorDialogViewModel; }
            set { this.DataContext = value; }
        }

        public void ShowErrorDialog()
        {
            // The view model must be assigned before this call.
            ErrorDialogViewModel.ErrorDialogClosing += ErrorDialogClosingEventHandler;

            bool? result = ShowDialog();
        }

        private void ErrorDialogClosingEventHandler(object sender, System.EventArgs e)
        {
            // Unsubscribing before Close means the view model no longer holds a reference to this
            // window.
            ErrorDialogViewModel.ErrorDialogClosing -= ErrorDialogClosingEventHandler;
            this.Close();
        }
    }
}
