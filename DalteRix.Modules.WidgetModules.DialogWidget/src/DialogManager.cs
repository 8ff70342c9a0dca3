using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget.Entities;
using DalteRix.Modules.WidgetModules.DialogWidget.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget.Templates;

namespace DalteRix.Modules.WidgetModules.DialogWidget
{
    /// <summary>
    /// Opens the dialog templates. Call it on the UI thread.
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
            var dialog = new ErrorDialog();
            dialog.SetMessage(subject, message, iconType);
            dialog.AddButton(buttonText, null, false);
            Show(dialog, owner, isModal);
        }

        public string OpenConfirmationDialog(string message, List<string> buttonTexts, string cancelButtonText, Window owner, string subject)
        {
            var dialog = new ConfirmationDialog();
            dialog.SetMessage(subject, message, FlareIconType.QuestionMark);
            foreach (string buttonText in buttonTexts)
                dialog.AddButton(buttonText, null, false);
            dialog.AddButton(cancelButtonText, null, true);
            Show(dialog, owner, true);

            return dialog.ClickedButtonText ?? cancelButtonText;
        }

        public ConfirmationDialog OpenConfirmationDialog(string message, ObservableCollection<ActionButtonAttributes> actionButtons, string cancelButtonText, string subject)
        {
            var dialog = new ConfirmationDialog();
            dialog.SetMessage(subject, message, FlareIconType.QuestionMark);
            foreach (ActionButtonAttributes actionButton in actionButtons)
            {
                ICommand action = actionButton.Action;
                dialog.AddButton(actionButton.Name, d =>
                {
                    if (action != null && action.CanExecute(d))
                        action.Execute(d);
                }, false);
            }
            dialog.AddButton(cancelButtonText, null, true);
            Show(dialog, null, false);
            return dialog;
        }

        public void OpenInformationDialog<T>(string message, string buttonText, string subject, bool isModal) where T : MessageDialog, new()
        {
            var dialog = new T();
            dialog.SetMessage(subject, message, FlareIconType.Information);
            dialog.AddButton(buttonText, null, false);
            Show(dialog, null, isModal);
        }

        public void OpenInformationToastDialog(string message, FlareIconType iconType, ICommand actionCommand, string actionText, string title, ToastPosition position)
        {
            new ToastDialog(title, message, iconType, actionCommand, actionText, position).Show();
        }

        private static void Show(DialogBase dialog, Window owner, bool isModal)
        {
            dialog.SetOwner(owner);
            if (isModal)
                dialog.ShowDialog();
            else
                dialog.Show();
        }
    }
}
