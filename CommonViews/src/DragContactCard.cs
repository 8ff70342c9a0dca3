using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Flare.AggregatedContactsService.Interfaces;

namespace CommonViews
{
    /// <summary>
    /// The card shown under the mouse while a contact is dragged: the contact's name.
    /// </summary>
    public class DragContactCard : Border
    {
        public DragContactCard(IContact contact)
        {
            this.Contact = contact;
            this.Opacity = 0.8;
            this.Padding = new Thickness(8, 4, 8, 4);
            this.Background = SystemColors.ControlBrush;
            this.BorderBrush = SystemColors.ActiveBorderBrush;
            this.BorderThickness = new Thickness(1);
            this.Child = new TextBlock { Text = contact == null ? string.Empty : contact.DisplayName, Foreground = Brushes.Black };
        }

        public IContact Contact { get; private set; }
    }
}
