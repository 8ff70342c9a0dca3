using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;

namespace DalteRix.Client.Modules.Contacts.Models
{
    /// <summary>
    /// One letter of the fan's alphabetical index; its JumpCommand jumps to the first contact
    /// under that letter.
    /// </summary>
    public class AlphabeticalIndexItem : INotifyPropertyChanged
    {
        private string letter;

        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public string Letter
        {
            get
            {
                return this.letter;
            }

            set
            {
                this.letter = value;
                this.OnPropertyChanged("Letter");
            }
        }

        /// <summary>
        /// Set once when the item is created; the setter raises no change notification.
        /// </summary>
        public DelegateCommand<string> JumpCommand { get; set; }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
