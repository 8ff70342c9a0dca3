namespace DalteRix.Client.Modules.Contacts.TestBlades
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TopBlade.xaml
    /// </summary>
    public partial class TopBlade : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TopBlade"/> class.
        /// </summary>
        public TopBlade()
        {
            this.InitializeComponent();
        }
    }
}
