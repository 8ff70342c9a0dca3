/*
 * Keeps the collection of visible info toasts and a flag that asks the window to hide.
 * ShowInfoDialog clears the flag, creates a toast view model and subscribes to its close event.
 * When a toast asks to close, the handler unsubscribes from it and removes it. Once the collection
 * is empty, the handler sets the flag.
 */
using System.Collections.ObjectModel;
using Framework.Base;

namespace CommonViews.ViewModel
{
    public class TopRightInfoDialogToastViewModel : ViewModelBase
    {
        private ObservableCollection<InfoToastDialogControlViewModel> _topRightInfoToasts;

        /// <summary>
        /// Backing field for NeedToHideWindow.
        /// </summary>
        private bool _doCloseWindow;

        public TopRightInfoDialogToastViewModel() : this(new ObservableCollection<InfoToastDialogControlViewModel>())
        {
            
        }

        private TopRightInfoDialogToastViewModel(ObservableCollection<InfoToastDialogControlViewModel> topRightInfoToasts)
        {
            NeedToHideWindow = false;

            TopRightInfoToasts = topRightInfoToasts;
        }

        public ObservableCollection<InfoToastDialogControlViewModel> TopRightInfoToasts
        {
            get
            {
                // Created lazily, so the getter never returns null, and the setter's Equals call
                // depends on that. Setting null stores null, and the next get builds a fresh empty
                // collection.
                return _topRightInfoToasts ?? (_topRightInfoToasts = new ObservableCollection<InfoToastDialogControlViewModel>());
            }

            set
            {
                // This compares references, so assigning the same instance again raises no change
                // notification.
                if (!TopRightInfoToasts.Equals(value))
                {
                    _topRightInfoToasts = value;
                    NotifyOfPropertyChanged(() => TopRightInfoToasts);
                }
            }
        }

        public bool NeedToHideWindow
        {
            get { return _doCloseWindow; }
            set
            {
                // Notifies only on a real change of value.
                if (_doCloseWindow != value)
                {
                    _doCloseWindow = value;
                    NotifyOfPropertyChanged(() => NeedToHideWindow);
                }
            }
        }

        public void ShowInfoDialog(string dialogText)
        {
            // Reset so that when the list next empties, setting the flag to true is a change again
            // and raises a notification.
            NeedToHideWindow = false;

            var newInfoDialog = new InfoToastDialogControlViewModel(dialogText)
            {
                ShowInfoToast = true
            };
            
            newInfoDialog.CloseToastTriggered += CloseToastTriggeredEventHandler;

            TopRightInfoToasts.Add(newInfoDialog);
        }

        private void CloseToastTriggeredEventHandler(object sender, System.EventArgs e)
        {
            if (sender is InfoToastDialogControlViewModel)
            {
                var infoToastToRemove = (InfoToastDialogControlViewModel)sender;
                infoToastToRemove.CloseToastTriggered -= CloseToastTriggeredEventHandler;
                // Unsubscribing first means a second close request from the removed toast no
                // longer reaches this handler.
                TopRightInfoToasts.Remove(infoToastToRemove);

                // Example: with two toasts, the first close leaves a count of 1 and the flag stays
                // false; the second close leaves a count of 0 and sets it true.
                if (TopRightInfoToasts.Count == 0)
                {
                    NeedToHideWindow = true;
                }
            }
        }
    }
}
