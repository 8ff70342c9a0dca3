using Framework.Base;

namespace CommonViews.Models
{
    /// <summary>
    /// One row of a call statistics tab: a localized name and its value as shown.
    /// </summary>
    public class CallStatistic : ViewModelBase
    {
        private string name;
        private string value;

        public string Name
        {
            get { return this.name; }
            set
            {
                this.name = value;
                this.NotifyOfPropertyChanged(() => this.Name);
            }
        }

        public string Value
        {
            get { return this.value; }
            set
            {
                this.value = value;
                this.NotifyOfPropertyChanged(() => this.Value);
            }
        }
    }
}
