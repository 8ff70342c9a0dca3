/*
 * WPF picture control declared as an IVideo; its constructor only loads the XAML content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace VideoView.VideoPresentation
{
    /// <summary>
    /// Interaction logic for PictureControl.xaml
    /// </summary>
    public partial class PictureControl : UserControl, IVideo
    {
        public PictureControl()
        {
            InitializeComponent();
        }
    }
}
