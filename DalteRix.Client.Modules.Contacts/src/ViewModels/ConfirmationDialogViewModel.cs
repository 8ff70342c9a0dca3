namespace DalteRix.Client.Modules.Contacts.ViewModels
{    
    using System;

    using global::Flare.Framework.Core;    
    using global::Flare.AggregatedContactsService.Interfaces;
    using Framework.Base;
    using DalteRix.Client.Modules.Contacts.Enumerations;

    /// <summary>
    /// Confirmation dialog for adding or deleting a contact; callers must set ExecuteOperation and
    /// DialogData before the command runs.
    /// </summary>
    public class ConfirmationDialogViewModel : ViewModelBase, IConfirmationDialogViewModel
    {
        /// <summary>
        /// Title of the confirmation dialog
        /// </summary>
        private string title;        
        
        /// <summary>
        /// Confirm Button Text
        /// </summary>
        private string confirmButtonText;
        
        /// <summary>
        /// Cancel button text
        /// </summary>
        private string cancelButtonText;
        
        /// <summary>
        /// Message of the confirmation dialog
        /// </summary>
        private string message;

        /// <summary>
        /// It holds the RelayCommand as ExecuteOperationCommand
        /// </summary>
        private RelayCommand executeOperationCommand;

        /// <summary>
        /// It holds the object of the aggregated contacts service.
        /// </summary>
        private IAggregatedContactsService aggregatedContactsService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConfirmationDialogViewModel" /> class.
        /// </summary>
        public ConfirmationDialogViewModel()
        {
            // The service is resolved once, when the view model is built, so the locator must
            // already be set up; a failed resolution throws here.
            this.aggregatedContactsService = ServiceLocator.Current.GetInstance<IAggregatedContactsService>();
        }

        #region Public Events

        public event EventHandler AddingContactDisabling;

        public event EventHandler DeletingContactDisabling;

        public event EventHandler ConfirmationDialogClosing;
        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets or sets Title of the confirmation dialog
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                // Setters notify only on a real change, so assigning the same text again does not
                // refresh bindings.
                if (this.title != value)
                {
                    this.title = value;
                    this.NotifyOfPropertyChanged(() => this.Title);
                }
            }
        }        
        
        /// <summary>
        /// Gets or sets Confirm Button Text
        /// </summary>
        public string ConfirmButtonText
        {
            get
            {
                return this.confirmButtonText;
            }

            set
            {
                if (this.confirmButtonText != value)
                {
                    this.confirmButtonText = value;
                    this.NotifyOfPropertyChanged(() => this.ConfirmButtonText);
                }
            }
        }
      
        /// <summary>
        /// Gets or sets Cancel button text
        /// </summary>
        public string CancelButtonText
        {
            get
            {
                return this.cancelButtonText;
            }

            set
            {
                if (this.cancelButtonText != value)
                {
                    this.cancelButtonText = value;
                    this.NotifyOfPropertyChanged(() => this.CancelButtonText);
                }
            }
        }
     
        /// <summary>
        /// Gets or sets Message of the confirmation dialog
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                if (this.message != value)
                {
                    this.message = value;
                    this.NotifyOfPropertyChanged(() => this.Message);
                }
            }
        }

        /// <summary>
        /// Gets or sets the contact object which need to be add or deleted.
        /// </summary>
        public object DialogData { get; set; }

        /// <summary>
        /// Gets or sets the operation name either Add or Delete.
        /// </summary>
        public object ExecuteOperation { get; set; }

        /// <summary>
        /// Gets the instance of execute operation command to perform operation either Add or Delete.
        /// </summary>
        public RelayCommand ExecuteOperationCommand
        {
            get
            {
                // The command is created on first access and the same instance is reused
                // afterwards.
                return this.executeOperationCommand ?? (this.executeOperationCommand = new RelayCommand(commandParam =>
                    {
                        // ExecuteOperation must hold a boxed ContactOperation, or the cast throws;
                        // any other operation value does nothing.
                        switch ((ContactOperation)this.ExecuteOperation)
                        {
                            // A failed add is retried the same way as a new add.
                            case ContactOperation.Add:
                            case ContactOperation.AddFailed:
                                // Listeners are told to disable and close before the service call,
                                // so the dialog has already closed if AddContact throws.
                                this.OnAddingContactDisabling(EventArgs.Empty);
                                this.OnConfirmationDialogClosing(EventArgs.Empty);
                                // DialogData must be an IContactViewModel; otherwise the as-cast
                                // gives null and this line throws NullReferenceException.
                                this.aggregatedContactsService.AddContact((this.DialogData as IContactViewModel).Contact);
                                break;

                            // A failed delete is retried the same way as a new delete.
                            case ContactOperation.Delete:
                            case ContactOperation.DeleteFailed:
                                this.OnDeletingContactDisabling(EventArgs.Empty);
                                this.OnConfirmationDialogClosing(EventArgs.Empty);
                                // Convert.ToInt32 turns an id of "42" into 42 and a null id into
                                // 0, and throws for text that is not a valid Int32.
                                this.aggregatedContactsService.DeleteContact(Convert.ToInt32((this.DialogData as IContactViewModel).Contact.ContactId));
                                break;
                        }
                    }));
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Raises the <see cref="AddingContactDisabling" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
        protected void OnAddingContactDisabling(EventArgs e)
        {
            // Raise the event, check whether the event is null to avoid exception in case when event is not subscribed.
            if (this.AddingContactDisabling != null)
            {
                this.AddingContactDisabling(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="DeletingContactDisabling" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
        protected void OnDeletingContactDisabling(EventArgs e)
        {
            // Raise the event, check whether the event is null to avoid exception in case when event is not subscribed.
            if (this.DeletingContactDisabling != null)
            {
                this.DeletingContactDisabling(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="ConfirmationDialogClosing" /> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> to pass to the event.</param>
        protected void OnConfirmationDialogClosing(EventArgs e)
        {
            // Raise the event, check whether the event is null to avoid exception in case when event is not subscribed.
            if (this.ConfirmationDialogClosing != null)
            {
                this.ConfirmationDialogClosing(this, e);
            }
        }
        #endregion Protected Methods
    }    
}
