using System;
using Flare.Framework.CustomEventArgs;

namespace Flare.Framework.Interfaces
{
    public interface IURIService
    {
        void ShutDown();

        void Start();

        /// <summary>
        /// Event raised on start of a call sent from URI service
        /// </summary>
        event EventHandler<URICallEventArgs> CallRequestFromURI;
    }
}
