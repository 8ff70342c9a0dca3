namespace DalteRix.Client.Modules.Contacts.TestBlades
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ExpandedBlade.xaml
    /// </summary>
    public partial class ExpandedBlade : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExpandedBlade"/> class.
        /// </summary>
        public ExpandedBlade()
        {
            // Builds the contactName text block; TestBladeContainer shows this blade only in the
            // Expanded state.
            this.InitializeComponent();
        }
    }
}
