/*
 * Holds one entry of a letter index: the letter shown, whether it is selected, and a command that
 * is set from outside. Letter and IsSelected raise PropertyChanged, so bound views refresh when
 * they change. Replacing JumpCommand raises no notification, so it should be set before a view
 * binds to the item.
 */
using System.ComponentModel;
using Microsoft.Practices.Prism.Commands;


namespace ConferenceRosterView.Models
{
    public class AlphabeticalIndexItem : INotifyPropertyChanged
    {
        private string letter;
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

        private DelegateCommand<string> jumpCommand;
        public DelegateCommand<string> JumpCommand
        {
            get
            {
                return this.jumpCommand;
            }

            set
            {
                this.jumpCommand = value;
            }
        }

        private bool isSelected;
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

        /// <summary>
        /// Starting with an empty delegate lets OnPropertyChanged raise the event with no null
        /// check, even when nothing has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

    }

}
