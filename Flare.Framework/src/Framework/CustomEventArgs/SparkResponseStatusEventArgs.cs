/*
 * Event data for an engine status on one session, built in one of two forms: with a reason and the
 * originating request, or with a map from each changed property to its status. Each constructor
 * sets only its own fields.
 */
using System;
using System.Collections.Generic;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.Framework.CustomEventArgs
{
    /// <summary>
    /// Carries the engine's status for a request on a session, either with the request and a
    /// reason or with the status of each changed property.
    /// </summary>
    public class SparkResponseStatusEventArgs : EventArgs
    {
        public SparkResponseStatusEventArgs(IFlareSession networkSession, SparkResponseStatusType responseStatus, string reason, BaseRequest request)
        {
            this.NetworkSession = networkSession;
            this.ResponseStatus = responseStatus;
            this.Reason = reason;
            this.Request = request;
        }

        /// <summary>
        /// This form leaves Reason and Request null, while the first form leaves
        /// PropertiesWithStatusChange null. Handlers must check which form they received before
        /// reading these properties.
        /// </summary>
        public SparkResponseStatusEventArgs(IFlareSession networkSession, SparkResponseStatusType responseStatus, Dictionary<object, SparkResponseStatusType> propertiesWithStatusChange)
        {
            this.NetworkSession = networkSession;
            this.ResponseStatus = responseStatus;
            this.PropertiesWithStatusChange = propertiesWithStatusChange;
        }

        public IFlareSession NetworkSession { get; private set; }

        public SparkResponseStatusType ResponseStatus { get; private set; }

        public string Reason { get; private set; }

        public BaseRequest Request { get; private set; }

        public Dictionary<object, SparkResponseStatusType> PropertiesWithStatusChange { get; private set; }
    }
}
