/*
 * A modal confirmation window whose view model is its data context. ShowConfirmationDialog
 * subscribes to the view model's ConfirmationDialogClosing event and then blocks in ShowDialog.
 * The handler removes that subscription and closes the window, so the view model decides when the
 * dialog ends.
 */
using System.Windows;
using System.Windows.Input;
using CommonViews.ViewModel;

namespace CommonViews.View
{
    public partial class ConfirmationDialog
    {
        public ConfirmationDialog()
        {
            InitializeComponent();
            // Owner is set here without checking whether the main window exists or is shown.
            Owner = Application.Current.MainWindow;
        }

        public IConfirmationDialogViewModel ConfirmationDialogViewModel
        {
            get
            {
                return this.DataContext as IConfirmationDialogViewModel;
            }
            set
            {
                this.DataContext = value;
            }
        }

        public void ShowConfirmationDialog()
        {
            // ConfirmationDialogViewModel must be assigned before this call, or this line throws.
            ConfirmationDialogViewModel.ConfirmationDialogClosing += ConfirmationDialogClosingEventHandler;

            ShowDialog();
        }

        private void ConfirmationDialogClosingEventHandler(object sender, System.EventArgs e)
        {
            ConfirmationDialogViewModel.ConfirmationDialogClosing -= ConfirmationDialogClosingEventHandler;
            this.Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the user drag the window by pressing the left mouse button on it.
            DragMove();
        }
    }
}
