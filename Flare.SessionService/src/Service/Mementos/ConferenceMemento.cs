/*
 * Wraps an AacConference as a BasicMemento, exposed read-only.
 */
using Flare.Framework.Base;

namespace Flare.SessionService.Service.Mementos

{
    class ConferenceMemento : BasicMemento
    {
        private AacConference restoreConferenceImage;

        /// <summary>
        /// The field is set only here, so the held conference never changes afterwards.
        /// </summary>
        internal ConferenceMemento(AacConference restoreConferenceImage)
        {
            this.restoreConferenceImage = restoreConferenceImage;
        }

        internal AacConference RestoreConferenceImage 
        { 
            get { return restoreConferenceImage; } 
        }
    }
}
