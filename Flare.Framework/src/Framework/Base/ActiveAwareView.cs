/*
 * User control that implements Prism's IActiveAware through a bool dependency property, IsActive,
 * which defaults to false. The constructor binds IsActive one way to source, so each change to the
 * view's value is written to an IsActive property on its data context. Setting the property runs
 * the coerce callback first, which subclasses can override, then the change callback, which calls
 * the two-argument hook and then raises IsActiveChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Practices.Prism;

namespace Flare.Framework.Base
{
    public class ActiveAwareView : UserControl, IActiveAware
    {
        public ActiveAwareView()
        {
            SetActiveAwareBinding();
        }

        public void SetActiveAwareBinding()
        {
            // With no Source set, the path resolves against the DataContext, and OneWayToSource
            // means nothing is ever read back from it into the view.
            Binding bind = new Binding("IsActive");
            bind.Mode = BindingMode.OneWayToSource;
            SetBinding(IsActiveProperty, bind);
        }

        public virtual void OnIsActiveChanged()
        {
            IsActiveChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Property callback; it calls the two-argument overload, then the parameterless one.
        /// </summary>
        public static void OnIsActiveChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ActiveAwareView activeAwareView = o as ActiveAwareView;
            if (activeAwareView != null)
            {
                activeAwareView.OnIsActiveChanged((bool)e.OldValue, (bool)e.NewValue);
                activeAwareView.OnIsActiveChanged();
            }
        }

        public virtual void OnIsActiveChanged(bool oldValue, bool newValue) { }

        public static object OnCoerceIsActive(DependencyObject o, object value)
        {
            ActiveAwareView activeAwareView = o as ActiveAwareView;
            if (activeAwareView != null)
                return activeAwareView.OnCoerceIsActive((bool)value);
            return value;
        }

        /// <summary>
        /// Subclasses can override this to change or refuse an activation; the base returns the
        /// requested value as is.
        /// </summary>
        public virtual bool OnCoerceIsActive(bool value)
        {
            return value;
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive",
                typeof(bool),
                typeof(ActiveAwareView),
                new UIPropertyMetadata(false, OnIsActiveChanged,
                    OnCoerceIsActive));

        /// <summary>
        /// Starting with an empty handler lets OnIsActiveChanged raise the event without a null
        /// check.
        /// </summary>
        public event EventHandler IsActiveChanged = delegate { };
    }
}
