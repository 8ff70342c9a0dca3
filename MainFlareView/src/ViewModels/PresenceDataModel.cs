/*
 * Holds the user's presence state, message and calculated flag as a bindable model. Each setter
 * stores the value and raises a property change only when the value differs, so assigning the same
 * value again notifies nothing.
 */
using DalteRix.Client.Library.Enumerations;
using Flare.PresenceService.Interfaces;
using Framework.Base;


namespace MainFlareView.ViewModels
{
    internal class PresenceDataModel : ViewModelBase, IPresence
    {
        #region Members

        private UserPresenceState presence;
        private string presenceMessage;
        private bool isCalculated;

        #endregion

        #region Properties

        public DalteRix.Client.Library.Enumerations.UserPresenceState PresenceState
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

        /// <summary>
        /// Gets or sets the presence message.
        /// </summary>
        /// <value>The presence message.</value>
        public string PresenceMessage
        {
            get
            {
                return presenceMessage;
            }
            set
            {
                // Strings are compared by content here, so an equal message text from a different
                // source raises no change.
                if (value != presenceMessage)
                {
                    presenceMessage = value;
                    OnPropertyChanged("PresenceMessage");
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PresenceDataModel"/> is calculated.
        /// </summary>
        /// <value><c>true</c> if this instance is calculated; otherwise, <c>false</c>.</value>
        public bool IsCalculated
        {
            get
            {
                return isCalculated;
            }
            set
            {
                if(value != isCalculated)
                {
                    isCalculated = value;
                    OnPropertyChanged("IsCalculated");
                }
            }
        }
        #endregion
    }
}
