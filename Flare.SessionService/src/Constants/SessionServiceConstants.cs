/*
 * Groups string constants for the session service: subject texts, session property names paired
 * with the values that mark a focus or bridged session, status texts, default avatar image URIs,
 * identifier prefixes and media metrics names.
 */
namespace Flare.SessionService.Constants
{
    /// <summary>
    /// These are const fields, so their values are compiled into each assembly that uses them, and
    /// a change needs those assemblies rebuilt.
    /// </summary>
    public static class SessionServiceConstants
    {
        public const string IncomingBridgedCall = "incoming bridged call";
        public const string AnsweredByBridge = "session answered by bridged user";
        public const string CreatedByBridge = "session created by principal on bridged line appearance";
        public const string NoSubject = "";
        public const string AutoCreatedSession = "auto-created session";

        public const string IsFocusSessionPropertyName = "isfocus";
        public const string IsFocusOnSessionPropertyValue = "on";

        /// <summary>
        /// SipJoinTypeIsBridge matches a property only when both this name and the value below are
        /// equal, compared case-sensitively.
        /// </summary>
        public const string SipJoinTypeSessionPropertyName = "sipJoinType";
        public const string BridgedSipJoinTypeSessionPropertyValue = "bridge";

        public const string RemoteUserAgentPropertyName = "remote_user_agent";
        /// <summary>
        /// Status values are strings, so only exactly equal text such as "487" matches, not "487 ".
        /// </summary>
        public const string RequestTerminated = "487";
        public const string TemporarilyUnavailable = "480";
        public const string Failed = "failed";
        public const string Invalid = "404"; //Not Found
        
        /// <summary>
        /// These pack URIs point into other assemblies' resources, so renaming those assemblies or
        /// image paths breaks them without a compile error.
        /// </summary>
        public const string DefaultParticipantImageUri = "pack://application:,,,/DalteRix.Modules.Views.Compact.Common;component/Resources/Images/avatar-single-dark.png";
        public const string DefaultMultiParticipantImageUri = "pack://application:,,,/DalteRix.Modules.Common.Resources;component/Images/avatar-group-dark.png";

        public const string Ccid = "ccid=";
        public const string Rgslid = "rgslid=";
        public const string RadvisionId = "RVID";

        public const string MediaMetricsAudioVideo = "audioMediaMetrics|videoMediaMetrics";
        public const string MediaMetricsAudioOnly = "audioMediaMetrics";

        /// <summary>
        /// The trailing space is part of the value.
        /// </summary>
        public const string IPOAdhocConferenceUserName = "Conf ";
    }


}
