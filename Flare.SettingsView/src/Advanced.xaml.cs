/*
 * Opens a license PDF shipped next to the application executable, and opens a hyperlink's target,
 * each through the system's default handler. Both handlers pass a path or URI to Process.Start and
 * show an error dialog through the dialog manager when that fails. Only the license handler also
 * writes a log entry.
 */
namespace Flare.SettingsView
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using Galdevia.UCA.Logger;
    using DalteRix.Modules.WidgetModules.DialogWidget;
    using Microsoft.Practices.ServiceLocation;
    using DalteRix.Client.Library.Enumerations;
    using System.Windows.Documents;
    using DalteRix.Modules.Common.Resources.Properties;

    /// <summary>
    /// Interaction logic for Advanced.xaml
    /// </summary>
    public partial class Advanced
    {
        private static readonly string SoftwareLicensesFilename = "SoftwareLicenses.pdf";
        /// <summary>
        /// Both services are resolved when the view is constructed, so the service locator must be
        /// configured before this view is created.
        /// </summary>
        private readonly ILogger loggerService = ServiceLocator.Current.GetInstance<ILogger>();
        private readonly IDialogManager dialogManager = ServiceLocator.Current.GetInstance<IDialogManager>();

        public Advanced()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handle the event in which the software licenses document has to be opened
        /// </summary>
        /// <param name="sender">The Event Sender</param>
        /// <param name="e">The Event Information.</param>
        private void SoftwareLicensesButtonClickEventHandler(object sender, RoutedEventArgs e)
        {
            // The path is built at click time from the executable's folder; for example, a startup
            // path of C:\App gives C:\App\SoftwareLicenses.pdf.
            string file = string.Format("{0}\\{1}", System.Windows.Forms.Application.StartupPath, SoftwareLicensesFilename);
            // A missing file is reported before any start attempt and logged as an Error; a failed
            // start is logged as a Warning together with the exception.
            if(!File.Exists(file))
            {
                dialogManager.OpenErrorDialog(Flare.SettingsView.Properties.Resources.Message_LicensesDocumentIsNotFound, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok, FlareIconType.Message_Information, "", true);
                // Format index 2 comes first, so the logged text is the path, then a newline, then
                // the fixed message.
                this.loggerService.Write(TraceEventType.Error, string.Format("Exception opening file: {2}{0}{1}", Environment.NewLine, "File does not exists", file));
            }
            else
            {
                try
                {
                    // With a document path, Process.Start opens the file in the program associated
                    // with its extension rather than running it.
                    Process.Start(file);
                }
                catch(Exception ex)
                {
                    dialogManager.OpenErrorDialog(Flare.SettingsView.Properties.Resources.Message_UnableToOpenLicensesDocument, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok, FlareIconType.Message_Information, "", true);
                    this.loggerService.Write(TraceEventType.Warning, string.Format("Exception opening file: {0}\n{1}", file, ex));
                }
            }
        }
        
        private void HyperlinkClickEventHandler(object sender, RoutedEventArgs e)
        {
            try
            {
                // A sender that is not a Hyperlink, or a missing NavigateUri, also ends in the
                // catch below: the same dialog is shown and nothing is logged.
                Hyperlink link = (Hyperlink)sender;
                Process.Start(link.NavigateUri.ToString());
            }
            catch
            {
                this.dialogManager.OpenErrorDialog(Flare.SettingsView.Properties.Resources.Message_UnableToOpenSupportPage, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok, FlareIconType.Message_Information, "", true);
            }
        }
    }
}
