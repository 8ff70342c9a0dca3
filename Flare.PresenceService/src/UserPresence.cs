/*
 * Stores a contact's presence state, channel and message as plain settable properties behind
 * IUserPresence, with no validation or logic of its own.
 */
using Flare.PresenceService.Enums;

using Flare.PresenceService.Interfaces;
using DalteRix.Client.Library.Enumerations;

namespace Flare.PresenceService
{
    class UserPresence : IUserPresence
    {
        #region Interface IUserPresence Members

        /// <summary>
        /// Accepts any string, null included, since nothing here checks it.
        /// </summary>
        public string ContactId { get; set; }

        public UserPresenceState State { get; set; }

        public CommunicationChannel Channel { get; set; }

        public string Message { get; set; }

        #endregion
    }
}
