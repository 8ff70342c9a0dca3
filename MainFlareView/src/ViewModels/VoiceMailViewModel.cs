using Flare.ConfigurationService.Constants;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Enums;
using Flare.OnexPService.Interfaces;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;
using SparkManager;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// Model of the voice mail control; the main window hands it the adapter service. Its command
    /// calls the messaging service: a voice mail session to the messaging number the engine's
    /// settings give (MessagingAppPhoneNumber).
    /// </summary>
    public class VoiceMailViewModel
    {
        private DelegateCommand dialMessagingServiceCommand;

        public IAdapterService AdapterService { get; set; }

        public DelegateCommand DialMessagingServiceCommand
        {
            get { return dialMessagingServiceCommand ?? (dialMessagingServiceCommand = new DelegateCommand(DialMessagingServiceCommandExecute)); }
        }

        private void DialMessagingServiceCommandExecute()
        {
            Value messagingNumber = ServiceLocator.Current.GetInstance<IConfigurationService>().GetSettingByName(MessagingParams.MessagingParameters[0]);
            if (messagingNumber == null || string.IsNullOrWhiteSpace(messagingNumber.stringValue))
            {
                return;
            }

            ISessionService sessionService = ServiceLocator.Current.GetInstance<ISessionService>();
            // CreateOutgoingSession gives null inside the interval between two outgoing calls.
            ITwoPartySession session = sessionService.CreateOutgoingSession();
            if (session != null)
            {
                sessionService.RequestAddParticipant(session, sessionService.CreateParticipant(messagingNumber.stringValue, string.Empty, null));
                sessionService.RequestStartVMSession(session, CallingMode.NormalAudio);
            }
        }
    }
}
