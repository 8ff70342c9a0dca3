/*
 * Gives item view models a Title that notifies bindings through PropertyChanged whenever it is
 * set, even to the same value.
 */
using System.ComponentModel;

namespace DalteRix.Client.Library.Base
{
    /// <summary>
    /// Base of the item view models: a title and property change notification.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        private string title;

        public event PropertyChangedEventHandler PropertyChanged;

        public virtual string Title
        {
            get { return this.title; }
            set
            {
                this.title = value;
                this.OnPropertyChanged("Title");
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot turn the call into a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
