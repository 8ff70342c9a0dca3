using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using CommonViews.ViewModel;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget.Entities;
using DalteRix.Modules.WidgetModules.DialogWidget.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget.Templates;

namespace DalteRix.Modules.WidgetModules.DialogWidget
{
    /// <summary>
    /// Opens the application's dialogs: the error and confirmation views of CommonViews, and the
    /// toast template. Call it on the UI thread.
    /// </summary>
    public class DialogManager : IDialogManager
    {
        public void OpenErrorDialog(string message, string buttonText, FlareIconType iconType)
        {
            OpenErrorDialog(message, buttonText, null, iconType, string.Empty, true);
        }

        public void OpenErrorDialog(string message, string buttonText, FlareIconType iconType, string subject, bool isModal)
        {
            OpenErrorDialog(message, buttonText, null, iconType, subject, isModal);
        }

        public void OpenErrorDialog(string message, string buttonText, Window owner, FlareIconType iconType, string subject, bool isModal)
        {
            var dialog = new CommonViews.View.ErrorDialog
            {
                ErrorDialogViewModel = new ErrorDialogViewModel { Title = subject, ErrorMessage = message, ConfirmButtonText = buttonText }
            };
            SetOwner(dialog, owner);
            if (isModal)
            {
                dialog.ShowErrorDialog();
            }
            else
            {
                dialog.ErrorDialogViewModel.ErrorDialogClosing += (sender, e) => dialog.Close();
                dialog.Show();
            }
        }

        public string OpenConfirmationDialog(string message, List<string> buttonTexts, string cancelButtonText, Window owner, string subject)
        {
            // The view has one confirming button (the first text) and a cancel button.
            string answer = cancelButtonText;
            var model = new ConfirmationDialogViewModel { Title = subject, Message = message, OkButtonText = buttonTexts[0], CancelButtonText = cancelButtonText };
            model.ExecuteConfirmed += (sender, e) => answer = buttonTexts[0];
            var dialog = new CommonViews.View.ConfirmationDialog { ConfirmationDialogViewModel = model };
            SetOwner(dialog, owner);
            dialog.ShowConfirmationDialog();
            return answer;
        }

        public ConfirmationDialog OpenConfirmationDialog(string message, ObservableCollection<ActionButtonAttributes> actionButtons, string cancelButtonText, string subject)
        {
            // The view has one confirming button: the first action's; its action runs once the
            // dialog has closed, with the dialog as parameter.
            ActionButtonAttributes actionButton = actionButtons[0];
            bool confirmed = false;
            var model = new ConfirmationDialogViewModel { Title = subject, Message = message, OkButtonText = actionButton.Name, CancelButtonText = cancelButtonText };
            model.ExecuteConfirmed += (sender, e) => confirmed = true;
            var dialog = new ConfirmationDialog(new CommonViews.View.ConfirmationDialog { ConfirmationDialogViewModel = model });
            dialog.View.ShowConfirmationDialog();
            if (confirmed && actionButton.Action != null && actionButton.Action.CanExecute(dialog))
                actionButton.Action.Execute(dialog);
            return dialog;
        }

        public void OpenInformationDialog<T>(string message, string buttonText, string subject, bool isModal) where T : MessageDialog, new()
        {
            // CommonViews' one-button error dialog view shows the information.
            OpenErrorDialog(message, buttonText, null, FlareIconType.Information, subject, isModal);
        }

        public void OpenInformationToastDialog(string message, FlareIconType iconType, ICommand actionCommand, string actionText, string title, ToastPosition position)
        {
            new ToastDialog(title, message, iconType, actionCommand, actionText, position).Show();
        }

        /// <summary>
        /// The given window owns the dialog when it is shown; else the view keeps its own owner.
        /// </summary>
        private static void SetOwner(Window dialog, Window owner)
        {
            if (owner != null && owner != dialog && owner.IsVisible)
                dialog.Owner = owner;
        }
    }
}
