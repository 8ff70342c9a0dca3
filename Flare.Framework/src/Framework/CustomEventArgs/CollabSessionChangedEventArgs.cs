/*
 * Event data pairing a collab session with the list of its properties that changed. Neither
 * argument is checked for null. The list is stored and returned as the same instance passed in, so
 * any holder of it can change what handlers read.
 */
using System.Collections.Generic;
using System;
using Flare.Framework.Interfaces;
using Flare.Framework.Enums;

namespace Flare.Framework.CustomEventArgs
{
    public class CollabSessionChangedEventArgs : EventArgs
    {
        private readonly ICollabSession collabSession;
        private readonly List<CollabSessionProperties> modifiedProperties;

        public CollabSessionChangedEventArgs(ICollabSession collabSession, List<CollabSessionProperties> modifiedProperties)
        {
            this.collabSession = collabSession;
            this.modifiedProperties = modifiedProperties;
        }

        public ICollabSession CollabSession
        {
            get { return collabSession; }
        }

        public List<CollabSessionProperties> ModifiedProperties
        {
            get { return modifiedProperties; }
        }
    }
}
