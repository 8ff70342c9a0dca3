using System.Windows;
using System.Windows.Controls;
using DalteRix.Client.Library.Controls.Enumerations;

namespace DalteRix.Client.Library.Base
{
    /// <summary>
    /// Root of a blade container in a fan. A change of BladeState reaches OnBladeStateChanged,
    /// where the container shows the child blade for the new state.
    /// </summary>
    public class BaseFanBlade : UserControl
    {
        public static readonly DependencyProperty BladeStateProperty =
            DependencyProperty.Register("BladeState", typeof(BladeState), typeof(BaseFanBlade), new PropertyMetadata(BladeState.Unset, OnBladeStateChanged));

        public BladeState BladeState
        {
            get { return (BladeState)this.GetValue(BladeStateProperty); }
            set { this.SetValue(BladeStateProperty, value); }
        }

        public virtual void OnBladeStateChanged(BladeState oldValue, BladeState newValue)
        {
        }

        private static void OnBladeStateChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            ((BaseFanBlade)o).OnBladeStateChanged((BladeState)e.OldValue, (BladeState)e.NewValue);
        }
    }
}
