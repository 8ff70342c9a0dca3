using System;
using System.Diagnostics;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Modules.WidgetModules.DialogWidget;
using Flare.Framework.Interfaces;
using Flare.Framework.Utility;

namespace DalteRix.Shell
{
    /// <summary>
    /// Opens the default mail program for an address (the e-mail buttons of the fans); a failure
    /// is reported to the user and logged.
    /// </summary>
    public class EmailSender : IEmailSender
    {
        private readonly ILogger logger;
        private readonly IDialogManager dialogManager;

        public EmailSender(ILogger logger, IDialogManager dialogManager)
        {
            this.logger = logger;
            this.dialogManager = dialogManager;
        }

        public void SendEmailMessage(string address)
        {
            try
            {
                EmailMessage.Launch(address);
            }
            catch (Exception exception)
            {
                dialogManager.OpenErrorDialog(Properties.Resources.Error_UnableToLaunchEmailClient, DalteRix.Modules.Common.Resources.Properties.Resources.Button_Ok, FlareIconType.Critical);
                logger.Write(TraceEventType.Error, exception, Properties.Resources.Error_UnableToLaunchEmailClient);
            }
        }
    }
}
