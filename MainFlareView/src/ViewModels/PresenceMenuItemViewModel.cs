/*
 * Bindable state for one presence menu item: its presence value and whether it is checked, each
 * raising a change only when the value differs.
 */
using System;
using MainFlareView.Enums;
using Framework.Base;

namespace MainFlareView.ViewModels
{
    public class PresenceMenuItemViewModel : ViewModelBase
    {
        #region Members

        private PresenceMenuItemState presence;

        private bool isChecked;
        #endregion

        /// <summary>
        /// Sets the checked flag without raising IsChecked, so bound views are not told of the
        /// change; the property setter is the path that notifies.
        /// </summary>
        public void SetIsChecked(bool value)
        {
            isChecked = value;
        }
        
        #region Properties

        public PresenceMenuItemState PresenceState
        {
            get
            {
                return presence;
            }
            set
            {
                if (value != presence)
                {
                    presence = value;

                    OnPropertyChanged("PresenceState");
                }
            }
        }

        public Boolean IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                if (value != isChecked)
                {
                    isChecked = value;

                    OnPropertyChanged("IsChecked");
                }
            }
        }

        #endregion
    }
}
