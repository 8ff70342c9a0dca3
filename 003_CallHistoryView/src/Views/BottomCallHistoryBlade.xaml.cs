namespace CallHistoryView.Views
{
    using System.Windows;
    using System.Windows.Controls;

    using Galdevia.PresentationCommon;
    using Galdevia.PresentationCommon.ElementManagement;

    using CallHistoryView.Models;
    using CallHistoryView.ViewModels;

    using CommonViews;

    using Framework.UCCOfflineStorage;

    using Microsoft.Practices.Prism.Regions;
    using Microsoft.Practices.Unity;

    using PhonebookService.Contracts;

    using NotificationController = DalteRix.Framework.Controller.NotificationController;

    /// <summary>
    ///     Interaction logic for BottomCallHistoryBlade.xaml
    /// </summary>
    public partial class BottomCallHistoryBlade : UserControl
    {
        public BottomCallHistoryBlade()
        {
            // Loads the XAML markup; named elements stay null until this returns.
            InitializeComponent();
        }
    }
}
