using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Framework.Base
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged by name or by a property expression
    /// (() => this.Name).
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// The logger of the derived view model, set by it.
        /// </summary>
        protected ILogger logger;

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            this.OnPropertyChanged(GetPropertyName(property));
        }

        public void NotifyOfPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
        {
            this.OnPropertyChanged(GetPropertyName(property));
        }

        private static string GetPropertyName<TProperty>(Expression<Func<TProperty>> property)
        {
            var member = property.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression must name a property, e.g. () => this.Name.", "property");
            }
            return member.Member.Name;
        }
    }
}
