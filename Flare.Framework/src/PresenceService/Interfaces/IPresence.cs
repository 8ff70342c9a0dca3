/*
 * A presence value with state, message and calculated flag, raising PropertyChanged so that bound
 * views can follow updates.
 */
using System.ComponentModel;
using DalteRix.Client.Library.Enumerations;
using Flare.Framework.Base;

namespace Flare.PresenceService.Interfaces
{
    public interface IPresence
    {
        UserPresenceState PresenceState { get; set; }
        string PresenceMessage { get; set; }
        bool IsCalculated { get; set;  }
        event PropertyChangedEventHandler  PropertyChanged;
    }
}
