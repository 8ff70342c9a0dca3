namespace DalteRix.Client.Modules.Contacts.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using global::Flare.AggregatedContactsService.Interfaces;

    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Contact Fan View Model
    /// </summary>
    public interface IContactFanViewModel
    {
        /// <summary>
        /// Resets this instance.
        /// </summary>
        void Reset();

        #region public properties

        /// <summary>
        /// Gets or sets the title.
        /// </summary>        
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the selected contact.
        /// </summary>        
        ContactViewModel SelectedContact { get; set; }

        /// <summary>
        /// Gets or sets the people.
        /// </summary>        
        ObservableCollection<ContactViewModel> People { get; set; }

        /// <summary>
        /// Gets or sets the height of the tab.
        /// </summary>
        /// <value>
        /// The height of the tab.
        /// </value>
        double TabHeight { get; set; }

        /// <summary>
        /// Gets or sets the fan blade search view model.
        /// </summary>        
        IContactFanHeaderViewModel ContactFanHeader { get; set; }

        /// <summary>
        /// Gets or sets the search options view model.
        /// </summary>        
        ISearchOptionsViewModel SearchOptions { get; set; }

        /// <summary>
        /// Gets or sets the jump command.
        /// </summary>        
        DelegateCommand<string> JumpCommand { get; set; }

        /// <summary>
        /// Gets or sets the call contact command.
        /// </summary>        
        DelegateCommand<string> CallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the video call contact command.
        /// </summary>        
        DelegateCommand<string> VideoCallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the email contact command.
        /// </summary>        
        DelegateCommand<string> EmailContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the instant message contact command.
        /// </summary>        
        DelegateCommand<object> InstantMessageContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu call contact command.
        /// </summary>        
        DelegateCommand<string> ContextMenuCallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu video call contact command.
        /// </summary>        
        DelegateCommand<string> ContextMenuVideoCallContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu email contact command.
        /// </summary>        
        DelegateCommand<string> ContextMenuEmailContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the context menu instant message contact command.
        /// </summary>        
        DelegateCommand<object> ContextMenuInstantMessageContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the add contact command.
        /// </summary>        
        DelegateCommand<IContact> AddContactCommand { get; set; }

        /// <summary>
        /// Gets or sets the delete contact command.
        /// </summary>        
        DelegateCommand<IContact> DeleteContactCommand { get; set; }

        #endregion public properties

        #region public events

        /// <summary>
        /// Executed when the confirmation dialog is being loaded.
        /// </summary>
        event EventHandler AddConfirmationDialogLoading;

        /// <summary>
        /// Executed when the confirmation dialog is being loaded.
        /// </summary>
        event EventHandler DeleteConfirmationDialogLoading;

        /// <summary>
        /// Executed when the add contact failed dialog is being loaded.
        /// </summary>
        event EventHandler<DataEventArgs<IList<IContact>>> AddContactFailedDialogLoading;

        /// <summary>
        /// Executed when the delete contact failed dialog is being loaded.
        /// </summary>
        event EventHandler<DataEventArgs<IList<IContact>>> DeleteContactFailedDialogLoading;

        #endregion public events
    }
}
