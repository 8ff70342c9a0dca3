/*
 * Wraps an ITwoPartySession as a BasicMemento and returns it through a read-only,
 * assembly-internal property.
 */
using Flare.Framework.Base;
using Flare.SessionService.Interfaces;

namespace Flare.SessionService.Service.Mementos

{
    class TwoPartySessionMemento : BasicMemento
    {
        private ITwoPartySession twoPartySessionImage;

        /// <summary>
        /// The field is assigned only here, so the held session stays the one given at creation.
        /// </summary>
        internal TwoPartySessionMemento(ITwoPartySession twoPartySessionImage)
        {
            this.twoPartySessionImage = twoPartySessionImage;
        }

        internal ITwoPartySession TwoPartySessionImage
        {
            get { return twoPartySessionImage; }
        }
    }
}
