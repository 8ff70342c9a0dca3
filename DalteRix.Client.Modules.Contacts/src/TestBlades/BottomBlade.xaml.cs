namespace DalteRix.Client.Modules.Contacts.TestBlades
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for BottomBlade.xaml
    /// </summary>
    public partial class BottomBlade : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BottomBlade"/> class.
        /// </summary>
        public BottomBlade()
        {
            // Builds the contactName text block; TestBladeContainer shows this blade in both
            // maximized states.
            this.InitializeComponent();
        }
    }
}
