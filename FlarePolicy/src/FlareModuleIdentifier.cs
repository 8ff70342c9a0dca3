/*
 * Module name strings that the service managers place in the ModuleName of the open,
 * services-changed and close payloads they publish. They are static readonly fields rather than
 * constants, so callers read the values at run time. Each value repeats its field name, except
 * MainModule.
 */
using System;

namespace FlarePolicy
{
    public class FlareModuleIdentifier
    {
        public static readonly String ContactsModule = "ContactsModule";
        public static readonly String AggregatedContactsServiceModule = "AggregatedContactsServiceModule";
        public static readonly String InstantMessageFanModule = "InstantMessageFanModule";
        public static readonly String CallHistoryModule = "CallHistoryModule";
        /// <summary>
        /// IPOfficeServiceManager publishes this name alongside the IP Office services, although it
        /// lacks their prefix.
        /// </summary>
        public static readonly String OnexPServiceModule = "OnexPServiceModule";
        public static readonly String ConferenceRosterViewModule = "ConferenceRosterViewModule";
        public static readonly String PolicyModule = "PolicyModule";
        /// <summary>
        /// This value differs from its field name and contains a dot.
        /// </summary>
        public static readonly String MainModule = "MainFlareView.ImmersiveView";

        // IP Office Specific
        public static readonly String IPOContactsModule = "IPOContactsModule";
        /// <summary>
        /// IPOfficeServiceManager opens, refreshes or closes every IP Office name from here down.
        /// </summary>
        public static readonly String IpoFeatureButtonsModule = "IpoFeatureButtonsModule";
        public static readonly String IPOfficeAggregatedContactsServiceModule = "IPOfficeAggregatedContactsServiceModule";
        public static readonly String IPOfficePresenceServiceModule = "IPOfficePresenceServiceModule";
        public static readonly String IPOfficeInstantMessageServiceModule = "IPOfficeInstantMessageServiceModule";
        public static readonly String IPOfficeCallHistoryServiceModule = "IPOfficeCallHistoryServiceModule";
        public static readonly String IpoCompactInstantMessagingModule = "IpoCompactInstantMessagingModule";
        public static readonly String IpoUserStatusCompositeModule = "IpoUserStatusCompositeModule";
        public static readonly String IpoConversationModule = "IpoConversationModule";
        public static readonly String IpoFanCompositeModule = "IpoFanCompositeModule";
    }
}
