using Flare.OnexPService.Interfaces;
using Flare.SessionService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ServiceLocation;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// Model of the voice mail control; the main window hands it the adapter service. Its command
    /// calls the messaging service on a new outgoing two-party session.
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
            // CreateOutgoingSession gives null inside the interval between two outgoing calls.
            ITwoPartySession session = ServiceLocator.Current.GetInstance<ISessionService>().CreateOutgoingSession();
            if (session != null)
            {
                session.DialMessagingService();
            }
        }
    }
}
