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
    /// Opens the application's dialogs and toasts.
    /// </summary>
    public interface IDialogManager
    {
        /// <summary>
        /// Shows a modal error over the main window.
        /// </summary>
        void OpenErrorDialog(string message, string buttonText, FlareIconType iconType);

        /// <summary>
        /// Shows an error over the main window; modal when isModal is set.
        /// </summary>
        void OpenErrorDialog(string message, string buttonText, FlareIconType iconType, string subject, bool isModal);

        /// <summary>
        /// Shows an error over the given window; modal when isModal is set.
        /// </summary>
        void OpenErrorDialog(string message, string buttonText, Window owner, FlareIconType iconType, string subject, bool isModal);

        /// <summary>
        /// Asks modally and returns the text of the button picked; cancelling or closing the
        /// dialog returns cancelButtonText.
        /// </summary>
        string OpenConfirmationDialog(string message, List<string> buttonTexts, string cancelButtonText, Window owner, string subject);

        /// <summary>
        /// Opens a confirmation over the main window whose buttons run the given actions with the
        /// dialog as parameter; the cancel button closes it.
        /// </summary>
        ConfirmationDialog OpenConfirmationDialog(string message, ObservableCollection<ActionButtonAttributes> actionButtons, string cancelButtonText, string subject);

        /// <summary>
        /// Shows an information dialog of type T with one closing button.
        /// </summary>
        void OpenInformationDialog<T>(string message, string buttonText, string subject, bool isModal) where T : MessageDialog, new();

        /// <summary>
        /// Shows a toast in a corner of the screen; its action button runs actionCommand.
        /// </summary>
        void OpenInformationToastDialog(string message, FlareIconType iconType, ICommand actionCommand, string actionText, string title, ToastPosition position);
    }
}
