/*
 * Code-behind for the mail address details user control, which loads its layout from XAML.
 */
using System.Windows.Controls;

namespace DalteRix.Client.Modules.Contacts.Views
{
    /// <summary>
    /// Interaction logic for MailAddressContactDetails.xaml
    /// </summary>
    public partial class MailAddressContactDetails : UserControl
    {
        public MailAddressContactDetails()
        {
            // Builds the XAML-declared elements, so it must run first.
            InitializeComponent();
        }
    }
}
