/*
 * Exposes Prism's IActiveAware through a dependency property and forwards each change of IsActive
 * to the IsActiveChanged event.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism;

namespace DalteRix.Client.Library.Base
{
    /// <summary>
    /// A view that knows whether its region shows it as the active view.
    /// </summary>
    public class ActiveAwareView : UserControl, IActiveAware
    {
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(ActiveAwareView), new PropertyMetadata(false, OnIsActiveChanged));

        /// <summary>
        /// Starts with an empty handler, so the raise in OnIsActiveChanged needs no null check.
        /// </summary>
        public event EventHandler IsActiveChanged = delegate { };

        public bool IsActive
        {
            get { return (bool)this.GetValue(IsActiveProperty); }
            set { this.SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// WPF calls this only when the value actually changes, so setting IsActive to its current
        /// value raises no event.
        /// </summary>
        private static void OnIsActiveChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ActiveAwareView view = (ActiveAwareView)o;
            view.IsActiveChanged(view, EventArgs.Empty);
        }
    }
}
