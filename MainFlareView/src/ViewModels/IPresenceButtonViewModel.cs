using DalteRix.Client.Library.Enumerations;
using Flare.PresenceService.Interfaces;

namespace MainFlareView.ViewModels
{
    /// <summary>
    /// What the log-in drop-down needs of the presence button: its presence model and the updates
    /// it sends to the presence service.
    /// </summary>
    public interface IPresenceButtonViewModel
    {
        IPresence PresenceDataModel { get; }

        void UpdatePresenceMessage(string message);

        void UpdatePresenceState(UserPresenceState state, bool isCalculated);
    }
}
