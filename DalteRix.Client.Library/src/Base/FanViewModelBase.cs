using System.ComponentModel;
using System.Windows;
using DalteRix.Client.Library.Enumerations;

namespace DalteRix.Client.Library.Base
{
    /// <summary>
    /// Base of the fan view models, shown as one tab of the fan: a title, a tab icon and the tab
    /// height. A Freezable, so it lives on the thread that made it (CheckAccess).
    /// </summary>
    public abstract class FanViewModelBase : Freezable, INotifyPropertyChanged
    {
        public static readonly DependencyProperty TabHeightProperty =
            DependencyProperty.Register("TabHeight", typeof(double), typeof(FanViewModelBase), new PropertyMetadata(0.0));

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

        public virtual FlareIconType TabHeaderIcon
        {
            get { return FlareIconType.None; }
        }

        public double TabHeight
        {
            get { return (double)this.GetValue(TabHeightProperty); }
            set { this.SetValue(TabHeightProperty, value); }
        }

        /// <summary>
        /// Releases what the view model holds on to; the derived fans detach their handlers here.
        /// </summary>
        public virtual void Reset()
        {
        }

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
