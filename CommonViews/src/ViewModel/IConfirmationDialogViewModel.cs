/*
 * The members a confirmation dialog's view model gives its window: title, message, icon and button
 * settings to bind, a command for the operation, and two events. ConfirmationDialog closes itself
 * when ConfirmationDialogClosing is raised.
 */
using System;
using System.Windows;
using CommonViews.Enums;
using Flare.Framework.Core;

namespace CommonViews.ViewModel
{
    public interface IConfirmationDialogViewModel
    {
        Visibility DialogIconVisibility { get; set; }

        MessageBoxIconBadgeType IconBadgeType { get; set; }

        string Title { get; set; }
        
        string OkButtonText { get; set; }
        
        string CancelButtonText { get; set; }
        
        string Message { get; set; }

        TextAlignment MessageTextAlignment { get; set; }
        
        bool ShowOkButton { get; set; }
        
        bool ShowCancelButton { get; set; }
        
        object DialogData { get; set; }

        RelayCommand ExecuteOperationCommand { get; }

        event EventHandler ExecuteConfirmed;

        event EventHandler ConfirmationDialogClosing;
    }
}
