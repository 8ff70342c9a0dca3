namespace DalteRix.Client.Modules.Contacts.Controls
{
    using System.Windows.Controls;

    using DalteRix.Client.Modules.Contacts.ViewModels;

    /// <summary>
    ///  Interaction logic for ContactFanHeader.xaml
    /// </summary>
    public partial class ContactFanHeader : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContactFanHeader"/> class.
        /// </summary>
        public ContactFanHeader()
        {            
            // Builds the named grid, toggle and search control from the XAML, so they stay null
            // until this has run.
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets the ContactFanHeaderViewModel.
        /// </summary>
        private ContactFanHeaderViewModel ContactFanHeaderViewModel
        {
            get
            {
                // Yields null whenever DataContext is missing or of another type, so callers must
                // check for null.
                return this.DataContext as ContactFanHeaderViewModel;
            }
        }
    }
}
