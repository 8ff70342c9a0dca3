using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Windows.Input;
using Flare.Framework.Constants;
using Flare.Framework.Core;
using Flare.Framework.Events;
using Flare.Framework.Utility;
using Microsoft.Practices.Prism.Events;
using SparkManager;

namespace Flare.SettingsView.ViewModels
{
    /// <summary>
    /// Provides functionality for advanced settings within the settings view
    /// </summary>
    public class AdvancedViewModel : global::Framework.Base.ViewModelBase, IAdvancedViewModel
    {
        /// <summary>
        /// Maximum time since any log files or debug files were updated prior to zipping, e.g 24 hours
        /// </summary>
        private const double defaultMaxAgeOfLogFilesToZipInHours = 24.0;

        /// <summary>
        /// Email settings object
        /// </summary>
        private EmailMessage email = EmailMessage.GetInstance();

        /// <summary>
        /// The report issue command
        /// </summary>
        private RelayCommand reportIssueCommand;

        /// <summary>
        /// The email destination address
        /// </summary>
        private readonly string address = ConfigurationManager.AppSettings["IssueReportEmailAddress"];

        /// <summary>
        /// Email description
        /// </summary>
        private readonly string description = Properties.Resources.Message_ReportProblem_Description;

        /// <summary>
        /// Email subject, will be updated when version info is received
        /// </summary>
        private string subject = Properties.Resources.Message_ReportProblem_Subject;

        /// <summary>
        /// Email body
        /// </summary>
        private readonly string body = string.Format(Properties.Resources.Message_ReportProblem_Body, Environment.NewLine);

        /// <summary>
        /// Zipped up logs files to attach to the report
        /// </summary>
        private readonly string zipFolder = System.IO.Path.Combine(SparkPaths.DataPath, "Zipped Logs");

        /// <summary>
        /// Zipped up logs files to attach to the report
        /// </summary>
        private string fileToAttach = string.Empty;

        /// <summary>
        /// Specifies the max age of log files in hours
        /// </summary>
        private readonly string maxAgeOfLogFilesToZipInHours = ConfigurationManager.AppSettings["IssueReportFileMaximumTimeSinceLastModified"];

        /// <summary>
        /// Specifies a list of exact filenames and/or filename patterns that must be included in the issue report
        /// </summary>
        private readonly string includedFilePatternList = ConfigurationManager.AppSettings["IssueReportIncludedFilenamePatternList"] ?? string.Empty;

        /// <summary>
        /// Variable to prevent multiple issue reporting sessions at the same time
        /// </summary>
        private bool isIssueReportingInProgress = false;

        /// <summary>
        /// Reference to the event aggregator
        /// </summary>
        private IEventAggregator eventAggregator;

        /// <summary>Initializes a new instance of the <see cref="AdvancedViewModel" /> class.</summary>
        /// <param name="eventAggregator">The event aggregator.</param>
        public AdvancedViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            // Completion clears the in-progress flag and deletes the zip file.
            email.Completed += EmailCompletedEventHandler;
            LogsDispatchingEvent logsDispatchingEvent = eventAggregator.GetEvent<LogsDispatchingEvent>();
            // PublisherThread runs the handler, and so ReportIssue, on whatever thread published
            // the event. The token is not kept.
            SubscriptionToken subscription = logsDispatchingEvent.Subscribe(LogsDispatchingEventHandler, ThreadOption.PublisherThread);
        }

        /// <summary>Gets the description.</summary>
        public string Description
        {
            get { return this.description; }
        }

        /// <summary>Gets a value indicating whether [allow issue reporting].</summary>
        public bool AllowIssueReporting
        {
            // bool.Parse throws when the key is missing (ArgumentNullException) or is not
            // "true"/"false" (FormatException).
            get { return bool.Parse(ConfigurationManager.AppSettings["AllowIssueReporting"]); }
        }

        /// <summary>Gets or sets a value indicating whether issue reporting is in progress.</summary>
        public bool IsIssueReportingInProgress
        {
            get
            {
                return this.isIssueReportingInProgress;
            }

            set
            {
                if (this.isIssueReportingInProgress != value)
                {
                    this.isIssueReportingInProgress = value;
                    OnPropertyChanged("IsIssueReportingInProgress");
                }
            }
        }
        
        /// <summary>
        /// Gets the report issue command
        /// </summary>
        /// <value>The report issue command.</value>
        public ICommand ReportIssueCommand
        {
            get
            {
                if (this.reportIssueCommand == null)
                {
                    // CanExecute is always true; repeated reports are blocked inside ReportIssue
                    // instead.
                    this.reportIssueCommand = new RelayCommand(param => this.ReportIssue(), param => true);
                }

                return this.reportIssueCommand;
            }
        }

        /// <summary>
        /// Setter for Version info
        /// </summary>
        /// <param name="displayName">The product name</param>
        /// <param name="version">The version</param>
        /// <param name="build">The build payload</param>
        public void SetVersionInfo(string displayName, string version, string build)
        {
            if (string.IsNullOrEmpty(build))
            {
                // For example, displayName "Client", version "1.0" and build "42" give "<subject>:
                // Client 1.0 (42)", with two spaces after the colon. The parenthesised part is
                // dropped when build is null or empty.
                subject = string.Format("{0}:  {1} {2}", Properties.Resources.Message_ReportProblem_Subject, displayName, version);
            }
            else
            {
                subject = string.Format("{0}:  {1} {2} ({3})", Properties.Resources.Message_ReportProblem_Subject, displayName, version, build);
            }
        }

        /// <summary>Reports the issue by opening an email window</summary>
        private void ReportIssue()
        {
            if (this.IsIssueReportingInProgress == false)
            {
                // The flag is set before zipping and is cleared only by the email Completed event.
                // If the email is already open, nothing further happens here.
                this.IsIssueReportingInProgress = true;
                if (this.email.IsOpen == false)
                {
                    // ZipDebugLogs returns an empty string on failure, and that empty path is
                    // still passed to Create.
                    this.fileToAttach = ZipDebugLogs();
                    this.email.Create(this.address, this.subject, this.body, this.fileToAttach);
                }
            }
        }

        /// <summary>Zips the debug log files for email attachment</summary>
        /// <returns>string containing path to the zipped file being created for issue reporting.  returns string.empty when the zip file cannot be created.</returns>
        private string ZipDebugLogs()
        {
            // Ensure the ZipFolder exists
            if (Directory.Exists(zipFolder) == false)
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(zipFolder);
            }

            // Setup the target output path and file
            string timestamp = DateTime.Now.ToString("s", CultureInfo.CurrentCulture).Replace(':', '-');
            string targetZipFile = string.Format("log_files_{0}.zip", timestamp);
            string ZippedFilePath = Path.Combine(zipFolder, targetZipFile);

            // Setup the paths to be searched for files to zip
            List<string> debugPaths = new List<string>();
            debugPaths.Add(SparkPaths.DebugLogsPath);                                                            // Flare debug files
            debugPaths.Add(SparkPaths.DebugLogsBackupPath);                                                      // Flare debug backup files
            debugPaths.Add(System.IO.Path.Combine(SparkPaths.DataPath, AppInfoConstants.AppInfoLogLocation));   // Flare application log file
            debugPaths.Add(SparkPaths.DataPath);                                                                 // Root Flare folder for main log file and xml configuration files
            
            // List of the file names/patterns to be included that are not constrained by the MaximumTimeSinceLastModified
            List<string> fileNamesOrPatternsToInclude = new List<string>();
            // Both the names listed here and the configured pattern list are passed to ZipUtil as
            // files to include.
            fileNamesOrPatternsToInclude.Add(AppInfoConstants.AppInfoLogName);                                   // Flare main application log file
            fileNamesOrPatternsToInclude.Add(UpgradeMigrationConstants.ConfigFileKeyName);                       // Flare configuration.xml file

            // Commence the zip logs process
            bool result = ZipUtil.SelectivelyZipDirectories(debugPaths,
                                                            ZippedFilePath,
                                                            this.GetMaximumHoursSinceLastModified(),
                                                            this.includedFilePatternList,
                                                            fileNamesOrPatternsToInclude);

            // Return the result
            return result ? ZippedFilePath : String.Empty;
        }

        /// <summary>Event Handler for completion of email has closed</summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Event argument for the received event</param>
        private void EmailCompletedEventHandler(object sender, EventArgs e)
        {
            // The flag is cleared before the delete, so a failed delete still allows a new report.
            this.IsIssueReportingInProgress = false;
            this.CleanUpLogZippedFile();
        }

        /// <summary>Removes the contents of the specified log zip file</summary>
        [SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "The security demand will be made at run-time")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "The stream should not be disposed here")]
        private void CleanUpLogZippedFile()
        {
            // An empty path, left when zipping failed or no report has run, skips the delete.
            // fileToAttach is not reset afterwards, and deleting a file that no longer exists does
            // not throw.
            if (!string.IsNullOrEmpty(this.fileToAttach))
            {
                try
                {
                    File.Delete(this.fileToAttach);
                }
                catch (IOException exp)
                {
                    // Only IOException and UnauthorizedAccessException are logged; any other
                    // exception propagates to the Completed raiser.
                    logger.Write(System.Diagnostics.TraceEventType.Error, "could not delete zipped log file, in use {0}", exp);
                }
                catch (UnauthorizedAccessException exp)
                {
                    logger.Write(System.Diagnostics.TraceEventType.Error, "could not delete zipped log file, permissions {0}", exp);
                }
            }
        }

        /// <summary>
        /// Gets the maximum hours since last modified from the configuration file entry, defaults to 24 hours
        /// </summary>
        /// <returns>value representing the number of hours each log file may predate before not being included in the ZIP</returns>
        private double GetMaximumHoursSinceLastModified()
        {
            double hours;
            // The value is parsed with the current culture. A missing or unparsable setting yields
            // 24, for example "48" gives 48.0 and "abc" gives 24.0. Zero or negative values are
            // returned as they are.
            if (double.TryParse(this.maxAgeOfLogFilesToZipInHours, out hours))
            {
                return hours;
            }
            else
            {
                return defaultMaxAgeOfLogFilesToZipInHours;
            }
        }

        /// <summary>Handler for LogsDispatchingEvent.</summary>
        /// <param name="payLoad">Object representing the payload associated with the event.</param>
        private void LogsDispatchingEventHandler(object payLoad)
        {
            // The payload is ignored by ReportIssue. This runs the same path as the button,
            // including the in-progress guard.
            this.ReportIssueCommand.Execute(payLoad);
        }
    }
}
