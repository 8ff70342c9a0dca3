/*
 * Backs an error dialog whose four text properties raise change notifications only when their
 * value actually changes. A single command lets the view end the dialog: the command raises
 * ErrorDialogClosing for the owner to handle, and the view model closes nothing itself.
 */
using Flare.Framework.Core;
using System;
using Framework.Base;

namespace CommonViews.ViewModel 
{
    public class ErrorDialogViewModel : ViewModelBase, IErrorDialogViewModel
    {
        private String title;
        public string Title {
            get {
                return title;
            }
            set {
                // String equality is by value, so assigning identical text again raises no
                // PropertyChanged; the other three setters behave the same.
                if (title != value) {
                    title = value;
                    NotifyOfPropertyChanged(() => Title);
                }
            }
        }

        private String confirmButtonText;
        public string ConfirmButtonText {
            get {
                return confirmButtonText;
            }
            set {
                if (confirmButtonText != value) {
                    confirmButtonText = value;
                    NotifyOfPropertyChanged(() => ConfirmButtonText);
                }
            }
        }

        private String errorSubject;
        public string ErrorSubject {
            get {
                return errorSubject;
            }
            set {
                if (errorSubject != value) {
                    errorSubject = value;
                    NotifyOfPropertyChanged(() => ErrorSubject);
                }
            }
        }

        private String errorMessage;
        public string ErrorMessage {
            get {
                return errorMessage;
            }
            set {
                if (errorMessage != value) {
                    errorMessage = value;
                    NotifyOfPropertyChanged(() => ErrorMessage);
                }
            }
        }

        private RelayCommand confirmCommand;
        public RelayCommand ConfirmCommand {
            get {
                // The command is created on first use and cached. It ignores its parameter, so a
                // button bound to it raises ErrorDialogClosing with or without one.
                return confirmCommand ?? (confirmCommand = new RelayCommand(commandParam => {
                    OnErrorDialogClosing(EventArgs.Empty);
                }));
            }
        }
        
        protected void OnErrorDialogClosing(EventArgs e) {
            // The local copy keeps the null check and the call on one subscriber list; with no
            // subscribers, executing the command has no effect.
            var handler = ErrorDialogClosing;

            if (handler != null) {
                handler(this, e);
            }
        }

        public event EventHandler ErrorDialogClosing;
    }
}
