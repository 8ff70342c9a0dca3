namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    using System;
    using global::Flare.Framework.Core;

    /// <summary>
    /// Defines the methods that provide data for the confirmation dialog.
    /// </summary>
    public interface IConfirmationDialogViewModel
    {
        #region Public properties

        /// <summary>
        /// Gets or sets the title of the confirmation dialog.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the confirm button text.
        /// </summary>
        string ConfirmButtonText { get; set; }

        /// <summary>
        /// Gets or sets the text displayed on the cancel button.
        /// </summary>
        string CancelButtonText { get; set; }

        /// <summary>
        /// Gets or sets the message that has to be displayed on the Confirmation dialog.
        /// </summary>
        string Message { get; set; }

        /// <summary>
        /// Gets or sets the dialog data.
        /// </summary>
        object DialogData { get; set; }

        /// <summary>
        /// Gets or sets the execute operation object.
        /// </summary>
        object ExecuteOperation { get; set; }

        /// <summary>
        /// Gets the confirm command.  Used for applying uix => idata
        /// </summary>
        RelayCommand ExecuteOperationCommand { get; }

        #endregion Public properties

        #region Public events

        /// <summary>
        /// Executed to let the framework know that contacts are being added and to disable/enable UI.
        /// </summary>
        event EventHandler AddingContactDisabling;

        /// <summary>
        /// Executed to let the framework know that contacts are being deleted and to disable/enable UI.
        /// </summary>
        event EventHandler DeletingContactDisabling;

        /// <summary>
        /// Executed when the confirmation dialog is being closed.
        /// </summary>
        event EventHandler ConfirmationDialogClosing;

        #endregion Public events
    }
}
