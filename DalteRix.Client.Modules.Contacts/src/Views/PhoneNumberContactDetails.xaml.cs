/*
 * Code-behind for the phone number details user control, which loads its layout from XAML.
 */
using System.Windows.Controls;

namespace DalteRix.Client.Modules.Contacts.Views
{
    /// <summary>
    /// Interaction logic for PhoneNumberContactDetails.xaml
    /// </summary>
    public partial class PhoneNumberContactDetails : UserControl
    {
        public PhoneNumberContactDetails()
        {
            // Builds the XAML-declared elements, so it must run first.
            InitializeComponent();
        }
    }
}
