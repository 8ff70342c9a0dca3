/*
 * The members an error dialog's view model offers: title, message and button text, a confirm
 * command, and the closing event ErrorDialog waits on.
 */
using System;
using Flare.Framework.Core;

namespace CommonViews.ViewModel
{
    public interface IErrorDialogViewModel
    {
        string Title { get; set; }
        
        string ConfirmButtonText { get; set; }
        
        string ErrorMessage { get; set; }
        
        RelayCommand ConfirmCommand { get; }

        event EventHandler ErrorDialogClosing;
    }
}
