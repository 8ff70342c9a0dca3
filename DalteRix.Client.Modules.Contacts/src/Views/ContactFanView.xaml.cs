/*
 * Code-behind for the contact fan view: it keeps its view model in DataContext and turns the view
 * model's four dialog-request events into modal confirmation or failure message boxes. Each
 * request handler builds a ConfirmationDialogViewModel for the currently selected contact and
 * passes it to CreateModalDialogAndNotifyUser. That method shows a FlareMessageBox owned by the
 * main window and runs the dialog view model's command only when the user confirms. While the box
 * is open, the dialog view model can close it through ConfirmationDialogClosing, and can switch
 * off the add or delete option on the selected contact through its disabling events.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DalteRix.Client.Modules.Contacts.Controls;
using DalteRix.Client.Modules.Contacts.Enumerations;
using DalteRix.Client.Modules.Contacts.Models;
using DalteRix.Client.Modules.Contacts.ViewModels;
using CustomControls;
using FlarePolicy;
using Flare.AggregatedContactsService.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;

namespace DalteRix.Client.Modules.Contacts.Views
{
    using Contacts = DalteRix.Client.Modules.Contacts.Properties.Resources;

    [ViewSortHint("B")]
    public partial class ContactFanView
    {
        public ContactFanView(IContactFanViewModel contactFanViewModel)
        {
            // Runs before the view model is assigned, so the XAML-named elements such as theFan
            // exist before any handler can use them.
            InitializeComponent();
            ContactFanViewModel = contactFanViewModel;
            // Detaching before attaching means that, for ordinary events, a repeat call leaves
            // each handler attached once rather than twice.
            UnRegisteredEvents();
            RegisteredEvents();
            AddRoutedEventHandlers();
        }

        /// <summary>
        /// Stored only in DataContext, so bindings and this property share one instance. The getter
        /// returns null when DataContext is null and throws an InvalidCastException if DataContext
        /// holds some other type.
        /// </summary>
        public IContactFanViewModel ContactFanViewModel
        {
            get
            {
                return (IContactFanViewModel)DataContext;
            }
            set
            {
                DataContext = value;
            }
        }

        #region Event Handling

        /// <summary>
        /// Register events that this view needs to react too.
        /// </summary>
        public void RegisteredEvents()
        {
            // With no view model in DataContext, nothing is subscribed.
            if (ContactFanViewModel != null)
            {
                ContactFanViewModel.AddConfirmationDialogLoading += AddConfirmationDialogLoadingEventHandler;
                ContactFanViewModel.DeleteConfirmationDialogLoading += DeleteConfirmationDialogLoadingEventHandler;

                ContactFanViewModel.AddContactFailedDialogLoading += AddContactFailedDialogLoadingEventHandler;
                ContactFanViewModel.DeleteContactFailedDialogLoading += DeleteContactFailedDialogLoadingEventHandler;
            }
        }

        /// <summary>
        /// Unregister events that this view needs to react too.
        /// </summary>
        public void UnRegisteredEvents()
        {
            // Detaching uses the same method groups as RegisteredEvents; a handler attached any
            // other way would not be removed here.
            if (ContactFanViewModel != null)
            {
                ContactFanViewModel.AddConfirmationDialogLoading -= AddConfirmationDialogLoadingEventHandler;
                ContactFanViewModel.DeleteConfirmationDialogLoading -= DeleteConfirmationDialogLoadingEventHandler;

                ContactFanViewModel.AddContactFailedDialogLoading -= AddContactFailedDialogLoadingEventHandler;
                ContactFanViewModel.DeleteContactFailedDialogLoading -= DeleteContactFailedDialogLoadingEventHandler;
            }
        }

        /// <summary>
        /// Add events handlers for this view.
        /// </summary>
        private void AddRoutedEventHandlers()
        {
            // DragCompleted bubbles, so this one handler catches the end of a drag on any Thumb
            // inside the view. Because handledEventsToo is not set, it misses drags that a child
            // control has already marked handled.
            AddHandler(Thumb.DragCompletedEvent, new RoutedEventHandler(ThumbDragCompletedEventHandler));
        }
        
        /// <summary>
        /// This will pick up the event of when a blade is being dragged up or down.
        /// </summary>
        /// <param name="sender">the sender of the event.</param>
        /// <param name="e">the event arguments.</param>
        private void ThumbDragCompletedEventHandler(object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when the fan has no selection.
            int selectedIndex = theFan.SelectedIndex;
                
            // Guards the indexer, which would throw on -1. For example, with index 2 selected, the
            // third item's blade is set to Notify.
            if (selectedIndex > -1)
            {
                (theFan.Items[selectedIndex] as IFanBladeModel).BladeState = DalteRix.Client.Library.Controls.Enumerations.BladeState.Notify;
            }
        }
        

        /// <summary>
        /// Precondition shared by all four request handlers: SelectedContact and its Contact must
        /// be non-null when the view model raises the event, because FullName is read
        /// unconditionally.
        /// </summary>
        private void AddConfirmationDialogLoadingEventHandler(object sender, EventArgs e)
        {
            ConfirmationDialogViewModel confirmationDialogViewModel = null;
            // The capability manager is resolved from the Unity container through the service
            // locator on every add request, not cached.
            IFlareCapabilityManager flareCapabilityManager = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IFlareCapabilityManager>();

            // The two branches differ only in the message format string. When the capability is
            // present, the IPOffice attention text is used; otherwise the generic add text is
            // used. The full name fills the placeholder in either case.
            if (flareCapabilityManager.CanDo(FlareCapabilityIdentifier.FlareCapability_IPOCanSetUserToOnBusy))
            {
                confirmationDialogViewModel = new ConfirmationDialogViewModel
                {
                    Title = Contacts.Dialog_AddContactConfirmation_WindowTitle,
                    Message = string.Format(CultureInfo.CurrentUICulture,
                                            Contacts.Dialog_AddContactConfirmationIPOffice_AttentionText,
                                            ContactFanViewModel.SelectedContact.Contact.FullName),
                    ConfirmButtonText = Contacts.ButtonText_Confirm,
                    CancelButtonText = Contacts.ButtonText_Cancel,
                    DialogData = ContactFanViewModel.SelectedContact,
                    ExecuteOperation = ContactOperation.Add
                };                
            }
            else
            {
                confirmationDialogViewModel = new ConfirmationDialogViewModel
                {
                    Title = Contacts.Dialog_AddContactConfirmation_WindowTitle,
                    Message = string.Format(CultureInfo.CurrentUICulture,
                                            Contacts.Dialog_AddContactConfirmation_AttentionText,
                                            ContactFanViewModel.SelectedContact.Contact.FullName),
                    ConfirmButtonText = Contacts.ButtonText_Confirm,
                    CancelButtonText = Contacts.ButtonText_Cancel,
                    DialogData = ContactFanViewModel.SelectedContact,
                    ExecuteOperation = ContactOperation.Add
                };
            }
            // The operation is passed separately so the helper can choose which disabling event to
            // subscribe to.
            CreateModalDialogAndNotifyUser(confirmationDialogViewModel, ContactOperation.Add);
        }

        /// <summary>
        /// Same as an add confirmation, except the confirm button reads Try Again and
        /// ExecuteOperation is AddFailed, so confirming repeats the add through the dialog view
        /// model's command.
        /// </summary>
        private void AddContactFailedDialogLoadingEventHandler(object sender, EventArgs e)
        {
            var confirmationDialogViewModel = new ConfirmationDialogViewModel
                                                  {
                                                      Title = Contacts.Dialog_AddContactConfirmation_WindowTitle,
                                                      Message = string.Format(CultureInfo.CurrentUICulture,
                                                                              Contacts.Dialog_AddContactFailed_AttentionText,
                                                                              ContactFanViewModel.SelectedContact.Contact.FullName),
                                                      ConfirmButtonText = Contacts.ButtonText_TryAgain,
                                                      CancelButtonText = Contacts.ButtonText_Cancel,
                                                      DialogData = ContactFanViewModel.SelectedContact,
                                                      ExecuteOperation = ContactOperation.AddFailed
                                                  };
            CreateModalDialogAndNotifyUser(confirmationDialogViewModel, ContactOperation.AddFailed);
        }

        /// <summary>
        /// For an aggregated contact, both the message and the confirm button change: the button
        /// reads Continue instead of Delete. Only the format string varies, so the contact's full
        /// name is always the argument.
        /// </summary>
        private void DeleteConfirmationDialogLoadingEventHandler(object sender, EventArgs e)
        {
            var confirmationDialogViewModel = new ConfirmationDialogViewModel
                                                  {
                                                      Title = Contacts.Dialog_DeleteContactConfirmation_WindowTitle,
                                                      Message = ContactFanViewModel.SelectedContact.Contact.IsAggregated ? 
                                                                    string.Format(CultureInfo.CurrentUICulture, Contacts.Dialog_DeleteAggregatedContactConfirmation_AttentionText, ContactFanViewModel.SelectedContact.Contact.FullName) :
                                                                    string.Format(CultureInfo.CurrentUICulture, Contacts.Dialog_DeletePpmContactConfirmation_AttentionText, ContactFanViewModel.SelectedContact.Contact.FullName),
                                                      ConfirmButtonText = ContactFanViewModel.SelectedContact.Contact.IsAggregated ? Contacts.ButtonText_Continue : Contacts.ButtonText_Delete,
                                                      CancelButtonText = Contacts.ButtonText_Cancel,
                                                      DialogData = ContactFanViewModel.SelectedContact,
                                                      ExecuteOperation = ContactOperation.Delete
                                                  };
            CreateModalDialogAndNotifyUser(confirmationDialogViewModel, ContactOperation.Delete);
        }

        /// <summary>
        /// The failure counterpart of delete: the button reads Try Again and ExecuteOperation is
        /// DeleteFailed.
        /// </summary>
        private void DeleteContactFailedDialogLoadingEventHandler(object sender, EventArgs e)
        {
            var confirmationDialogViewModel = new ConfirmationDialogViewModel
                                                  {
                                                      Title = Contacts.Dialog_DeleteContactConfirmation_WindowTitle,
                                                      Message = string.Format(CultureInfo.CurrentUICulture,
                                                                              Contacts.Dialog_DeleteContactFailed_AttentionText,
                                                                              ContactFanViewModel.SelectedContact.Contact.FullName),
                                                      ConfirmButtonText = Contacts.ButtonText_TryAgain,
                                                      CancelButtonText = Contacts.ButtonText_Cancel,
                                                      DialogData = ContactFanViewModel.SelectedContact,
                                                      ExecuteOperation = ContactOperation.DeleteFailed
                                                  };
            CreateModalDialogAndNotifyUser(confirmationDialogViewModel, ContactOperation.DeleteFailed);
        }

        private void CreateModalDialogAndNotifyUser(ConfirmationDialogViewModel dialogDataContext, ContactOperation operation)
        {
            // A new box is created for every request and is owned by the main window, so it stays
            // in front of that window while open.
            var messageBox = new FlareMessageBox();
            messageBox.Owner = Application.Current.MainWindow;
            messageBox.MessageButtonStyle = FlareMessageBoxButtonStyle.OkCancel;
            messageBox.MessageIcon = FlareMessageBoxIcon.None;
            // The subject lines are left empty; the whole text the user reads comes from the
            // dialog view model's Message.
            messageBox.SubjectText = string.Empty;
            messageBox.SubjectBodyText = string.Empty;
            messageBox.MessageBody = dialogDataContext.Message;
            messageBox.MessageOkButtonText = dialogDataContext.ConfirmButtonText;
            messageBox.MessageCancelButtonText = dialogDataContext.CancelButtonText;
            messageBox.MessageBodyWidth = 260;

            // Add and AddFailed share the add-disabling handler, and Delete and DeleteFailed share
            // the delete one. The subscription is made on the per-dialog view model, so it is
            // never shared with another dialog.
            switch (operation)
            {
                case ContactOperation.Add:
                case ContactOperation.AddFailed:
                    //subscribe to confirmation dialog disabling event.
                    dialogDataContext.AddingContactDisabling += AddingContactDisablingEventHandler;
                    break;
                case ContactOperation.Delete:
                case ContactOperation.DeleteFailed:
                    //subscribe to confirmation dialog disabling event.
                    dialogDataContext.DeletingContactDisabling += DeletingContactDisablingEventHandler;
                    break;
                default:
                    break;
            }

            // The delegate captures this particular messageBox, so a close request from the dialog
            // view model closes only the box it belongs to.
            EventHandler eventHandler = delegate(object sender1, EventArgs e1)
                {
                    messageBox.Close();
                };
            // Must be attached before ShowDialog, which blocks until the box closes.
            dialogDataContext.ConfirmationDialogClosing += eventHandler;

            bool? confirmationDialogResult = messageBox.ShowDialog();
            
            // The result is nullable; only an explicit true runs the command, while false or null
            // does nothing further.
            if (confirmationDialogResult.HasValue && confirmationDialogResult.Value)
            {
                // Runs after the box has closed, with EventArgs.Empty as the command parameter;
                // the operation comes from ExecuteOperation and the contact from DialogData.
                dialogDataContext.ExecuteOperationCommand.Execute(EventArgs.Empty);
            }
        }

        private void AddingContactDisablingEventHandler(object sender, EventArgs e)
        {
            // Reads the view's current selection rather than the dialog's DialogData, and skips
            // the change if the selection has been cleared in the meantime.
            IContactViewModel selectedContact = ContactFanViewModel.SelectedContact;
            if (selectedContact != null)
            {
                selectedContact.CanEnableAddContact = false;
            }
        }

        private void DeletingContactDisablingEventHandler(object sender, EventArgs e)
        {
            // Mirrors the add case, clearing CanEnableDeleteContact on the currently selected
            // contact if one is still selected.
            IContactViewModel selectedContact = ContactFanViewModel.SelectedContact;
            if (selectedContact != null)
            {
                selectedContact.CanEnableDeleteContact = false;
            }
        }

        #endregion
    }
}
