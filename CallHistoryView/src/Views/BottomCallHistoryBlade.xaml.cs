/*
 * Code-behind for the bottom call-history blade. Its constructor only builds the visual tree
 * declared in the matching XAML.
 */
namespace CallHistoryView.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using CallHistoryView.ViewModels;

    using CommonViews;

    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    /// <summary>
    ///     Interaction logic for BottomCallHistoryBlade.xaml
    /// </summary>
    public partial class BottomCallHistoryBlade : UserControl
    {
        public BottomCallHistoryBlade()
        {
            // InitializeComponent loads the XAML and creates its named elements, so it must run
            // before any of them is used.
            InitializeComponent();
        }
    }
}
