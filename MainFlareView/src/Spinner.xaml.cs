using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace MainFlareView
{
    /// <summary>
    /// Interaction logic for spinner.xaml
    /// </summary>
    public partial class Spinner : UserControl
    {
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="Spinner"/> class.
        /// </summary>
        public Spinner()
        {
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// The storyboard runs only while the control is loaded and visible, and stops otherwise.
        /// The "spinner" key must exist in the control's resources, since FindResource throws if it
        /// is missing.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Storyboard sb = this.FindResource("spinner") as Storyboard;

            if (this.IsLoaded && this.IsVisible)
            {
                sb.Begin();
            }
            else
            {
                sb.Stop();
            }
        }
    }
}
