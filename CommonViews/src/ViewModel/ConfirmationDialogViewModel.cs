/*
 * Holds the state that a confirmation dialog binds to, and reports the user's choice through two
 * events. Each setter stores its value and raises a change notification only when the value
 * differs. Setting Title, OkButtonText or CancelButtonText also updates the matching visibility or
 * show flag, so a caller only needs to supply texts. ExecuteOperationCommand serves both buttons:
 * it raises ExecuteConfirmed for a true parameter, then ConfirmationDialogClosing in every case.
 */
using System;
using CommonViews.Enums;
using Flare.Framework.Core;
using System.Windows;
using Framework.Base;

namespace CommonViews.ViewModel
{
    public class ConfirmationDialogViewModel : ViewModelBase, IConfirmationDialogViewModel
    {
        #region Properties

        private Window dialogOwner;

        /// <summary>
        /// Starts Collapsed, so the icon stays hidden until a caller sets this to Visible; setting
        /// IconBadgeType does not change it.
        /// </summary>
        private Visibility dialogIconVisibility = Visibility.Collapsed;
        public Visibility DialogIconVisibility {
            get { 
                return dialogIconVisibility; 
            }

            set {
                // The equality guard means assigning the same value again raises no notification;
                // every setter here follows this pattern.
                if (dialogIconVisibility != value) {
                    dialogIconVisibility = value;
                    NotifyOfPropertyChanged(() => DialogIconVisibility);
                }
            }
        }

        private MessageBoxIconBadgeType iconBadgeType;
        public MessageBoxIconBadgeType IconBadgeType
        {
            get {
                return iconBadgeType;
            }

            set {
                if (iconBadgeType != value){
                    iconBadgeType = value;
                    NotifyOfPropertyChanged(() => IconBadgeType);
                }
            }
        }

        private String title;
        public String Title {
            get { 
                return title; 
            }

            set {
                if (title != value) {
                    title = value;
                    NotifyOfPropertyChanged(() => Title);

                    // Null and empty both collapse the title; for example, Title = "" hides it and
                    // Title = "Delete?" shows it. Because the setter exits when the value is
                    // unchanged, assigning null to a never-set Title leaves TitleVisibility at its
                    // default, Visible.
                    if(String.IsNullOrEmpty(title))
                    {
                        TitleVisibility = Visibility.Collapsed;
                    }
                    else
                    {
                        TitleVisibility = Visibility.Visible;
                    }						
                }
            }
        }

        private Visibility titleVisibility;
        public Visibility TitleVisibility {
            get {
                return titleVisibility;
            }
            set {
                if (titleVisibility != value) {
                    titleVisibility = value;
                    NotifyOfPropertyChanged(() => TitleVisibility);
                }
            }
        }

        private String confirmButtonText;
        public String OkButtonText {
            get { return confirmButtonText; }
            set {
                if (confirmButtonText != value) {
                    confirmButtonText = value;
                    NotifyOfPropertyChanged(() => OkButtonText);
                    // The flag follows the text on each change: "OK" gives true, while "" or null
                    // gives false. This overwrites any value assigned to ShowOkButton directly.
                    ShowOkButton = !String.IsNullOrEmpty(value);
                }
            }
        }

        /// <summary>
        /// The confirm button's text under the name the roster uses; the same value as OkButtonText.
        /// </summary>
        public String ConfirmButtonText {
            get { return OkButtonText; }
            set { OkButtonText = value; }
        }

        private String cancelButtonText;
        public String CancelButtonText {
            get { 
                return cancelButtonText; 
            }

            set {
                if (cancelButtonText != value) {
                    cancelButtonText = value;
                    NotifyOfPropertyChanged(() => CancelButtonText);
                    // The cancel button follows the same rule; while both texts are unset, both
                    // flags stay false and neither button shows.
                    ShowCancelButton = !String.IsNullOrEmpty(value);
                }
            }
        }

        private String message;
        public String Message {
            get { 
                return message; 
            }

            set {
                if (message != value) {
                    message = value;
                    NotifyOfPropertyChanged(() => Message);
                }
            }
        }

        private System.Windows.TextAlignment messageTextAlignment;
        public System.Windows.TextAlignment MessageTextAlignment {
            get { 
                return messageTextAlignment; 
            }

            set {
                if (messageTextAlignment != value) {
                    messageTextAlignment = value;
                    NotifyOfPropertyChanged(() => MessageTextAlignment);
                }
            }
        }

        /// <summary>
        /// A button shows once it has a text (OkButtonText, CancelButtonText set it).
        /// </summary>
        private Boolean showOkButton;
        public Boolean ShowOkButton {
            get { 
                return showOkButton; 
            }

            set {
                if (showOkButton != value) {
                    showOkButton = value;
                    NotifyOfPropertyChanged(() => ShowOkButton);
                }
            }
        }

        private Boolean showCancelButton;
        public Boolean ShowCancelButton {
            get { 
                return showCancelButton; 
            }

            set {
                if (showCancelButton != value) {
                    showCancelButton = value;
                    NotifyOfPropertyChanged(() => ShowCancelButton);
                }
            }
        }

        private object _dialogData;

        public object DialogData
        {
            get
            {
                return _dialogData;
            }

            set
            {
                // Stored without a change notification, so bindings to DialogData are not told
                // when it is reassigned.
                _dialogData = value;
            }
        }

        private RelayCommand executeOperationCommand;
        public RelayCommand ExecuteOperationCommand {
            get { 
                // The command is created on first access and cached, so all bindings share one
                // instance. Convert.ToBoolean reads a null parameter as false, so a call without a
                // parameter only closes the dialog. Any string other than true/false throws
                // FormatException before either event is raised.
                return executeOperationCommand ?? (executeOperationCommand = new RelayCommand(commandParam => {
                    // Confirmation handlers run before closing handlers. If one throws, the
                    // closing event is not raised. The OK button passes "True" and the cancel
                    // button "False": only OK confirms.
                    if (Convert.ToBoolean(commandParam, System.Globalization.CultureInfo.InvariantCulture))
                    {
                        OnExecuteConfirmed(EventArgs.Empty);
                    }
                    OnConfirmationDialogClosing(EventArgs.Empty);
                })); 
            }
        }

        protected void OnExecuteConfirmed(EventArgs e) {
            // Copying the delegate to a local keeps the null check and the call on the same
            // subscriber list; with no subscribers nothing happens.
            var handler = ExecuteConfirmed;

            if(handler != null) {
                handler(this, e);
            }
        }

        protected void OnConfirmationDialogClosing(EventArgs e) {
            // Raised for both buttons and after any confirmation handlers, so it marks the end of
            // the dialog whatever the answer was.
            var handler = ConfirmationDialogClosing;

            if (handler != null) {
                handler(this, e);
            }
        }

        public event EventHandler ExecuteConfirmed;
        public event EventHandler ConfirmationDialogClosing;
        #endregion
    }
}
