/*
 * Code-behind for the instant message fan view. It builds the XAML control, and Model reads and
 * writes the view model as its DataContext. The sort hint "Z" orders it among views in a Prism
 * region.
 */
namespace InstantMessageView.Views
{
    using ViewModels;

    using Microsoft.Practices.Prism.Regions;

    using System.Windows.Controls;

    using DalteRix.Client.Library.Base;

    using CustomControls;

    [ViewSortHint("Z")]
    public partial class InstantMessageFan : ActiveAwareView, IInstantMessageFan
    {
        public InstantMessageFan(IInstantMessageFanViewModel model)
        {
            InitializeComponent();
            Model = model;
        }

        public IInstantMessageFanViewModel Model
        {
            get { return (IInstantMessageFanViewModel) DataContext; }
            set { DataContext = value; }
        }
    }
}
