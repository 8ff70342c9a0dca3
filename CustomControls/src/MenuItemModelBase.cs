using System.Linq;
using System.ComponentModel;

namespace CustomControls
{
    // Provides basic support for the INotifyPropertyChanged interface.
    // Derived menu item models call OnPropertyChanged from their property setters so that bound views are updated.
    public class MenuItemModelBase : INotifyPropertyChanged
    {
        #region Protected Functions
        // Raises PropertyChanged for the given property name.
        protected void OnPropertyChanged(string property)
        {
            // Relies on the empty default handler, so no null check is made.
            PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        #endregion

        #region INotifyPropertyChanged Members
        /// <summary>
        /// The empty handler keeps the event non-null, so raising it with no subscribers does not
        /// throw.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
    }
}
