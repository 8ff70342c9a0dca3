/*
 * Lets a text box accept only text that int.TryParse accepts, by blocking each rejected input
 * fragment before it is inserted.
 */
namespace Flare.SettingsView
{
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for EnterpriseSearch.xaml
    /// </summary>
    public partial class EnterpriseSearch
    {
        public EnterpriseSearch()
        {
            this.InitializeComponent();
        }

        private void TextBoxPreviewTextInputEventHandler(object sender, TextCompositionEventArgs e)
        {
            if (!this.IsNumber(e.Text))
            {
                // Marking the event handled stops the text from being inserted; for example, "7"
                // passes and "a" or "-" is blocked.
                e.Handled = true;
            }
        }

        private bool IsNumber(string text)
        {
            bool isNumber = false;
            try
            {
                int number;
                // TryParse returns false on bad input instead of throwing.
                isNumber = int.TryParse(text, out number);
            }
            catch
            {
                isNumber = false;
            }

            return isNumber;
        }
    }
}
