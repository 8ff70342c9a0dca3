using System;
using System.Windows;
using System.Windows.Controls;
using CustomControls;
using DalteRix.Client.Library.Enumerations;

namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// A dialog with a subject, a message and a row of buttons. ClickedButtonText holds the text of
    /// the button that closed it.
    /// </summary>
    public abstract class MessageDialog : DialogBase
    {
        private readonly StackPanel buttonPanel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
        private readonly TextBlock subjectText = new TextBlock { FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap, MaxWidth = 360 };
        private readonly TextBlock messageText = new TextBlock { TextWrapping = TextWrapping.Wrap, MaxWidth = 360, Margin = new Thickness(0, 6, 0, 12) };

        protected MessageDialog()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            var panel = new StackPanel { Margin = new Thickness(16) };
            panel.Children.Add(subjectText);
            panel.Children.Add(messageText);
            panel.Children.Add(buttonPanel);
            Content = new Border { BorderThickness = new Thickness(1), BorderBrush = SystemColors.ActiveBorderBrush, Child = panel };
            MouseLeftButtonDown += (sender, e) => DragMove();
        }

        /// <summary>
        /// The badge of the message; the theme styles the dialog by it.
        /// </summary>
        public FlareIconType IconType { get; set; }

        public string ClickedButtonText { get; private set; }

        public void SetMessage(string subject, string message, FlareIconType iconType)
        {
            Title = subject ?? string.Empty;
            subjectText.Text = subject ?? string.Empty;
            subjectText.Visibility = string.IsNullOrEmpty(subject) ? Visibility.Collapsed : Visibility.Visible;
            messageText.Text = message ?? string.Empty;
            IconType = iconType;
        }

        /// <summary>
        /// Adds a button. With no action the button closes the dialog; an action runs instead and
        /// decides itself whether to close.
        /// </summary>
        public void AddButton(string text, Action<MessageDialog> action, bool isCancel)
        {
            var button = new FlareStandardButton { Content = text, IsCancel = isCancel, IsDefault = buttonPanel.Children.Count == 0 && !isCancel };
            button.Click += (sender, e) =>
            {
                ClickedButtonText = text;
                if (action != null)
                    action(this);
                else
                    Close();
            };
            buttonPanel.Children.Add(button);
        }
    }
}
