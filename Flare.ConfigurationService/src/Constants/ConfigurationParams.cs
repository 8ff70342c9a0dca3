namespace Flare.ConfigurationService.Constants
{
    /// <summary>
    /// Names of the SIP settings the configuration service fetches from the engine.
    /// </summary>
    public static class SipParams
    {
        public static readonly string[] SipParameters = { "SipControllerList", "SipDomain" };
    }

    /// <summary>
    /// Names of the dialing rule settings.
    /// </summary>
    public static class DialPlanParams
    {
        public static readonly string[] DialPlanParameters =
        {
            "UserEnableDialingRules", "ConfirmDialStringEnabled", "DialPlanAreaCode", "DialPlanCountryCode",
            "DialPlanExtensionLengthList", "DialPlanInternationalAccessCode", "DialPlanLongDistanceAccessCode",
            "DialPlanNationalPhoneNumbLengthList", "DialPlanOutsideLineAccessCode"
        };
    }

    /// <summary>
    /// Names of the contact settings, and the display order of contact names chosen by the user.
    /// </summary>
    public static class ContactParams
    {
        public static readonly string[] contactParams = { "MicrosoftOutlookContacts", "PPMContacts", "GaldeviaSearchDirectory" };

        /// <summary>
        /// Display order of contact names, as set from the settings view.
        /// </summary>
        public static string DisplayNameOrder { get; set; }
    }

    /// <summary>
    /// Names of the session settings.
    /// </summary>
    public static class SessionParams
    {
        public const string MaxSessionAppearances = "MaxSessionAppearances";

        public static readonly string[] sessionParams = { MaxSessionAppearances };
    }

    /// <summary>
    /// Names of the user credential settings; they are fetched again when the engine reports changed credentials.
    /// </summary>
    public static class UserCredentialParams
    {
        public static readonly string[] userCredentialParams = { "SipUserAccount", "SipUserPassword" };
    }

    /// <summary>
    /// Names of the video settings.
    /// </summary>
    public static class VideoParams
    {
        public static readonly string[] videoParams = { "UserEnableVideo", "VideoLicensed", "VideoPreferredCamera" };
    }

    /// <summary>
    /// Names of the conference settings.
    /// </summary>
    public static class ConferenceSettingsParams
    {
        public static readonly string[] conferenceParams = { "ConferenceFactoryURI" };
    }

    /// <summary>
    /// Names of the presence settings.
    /// </summary>
    public static class PresenceParams
    {
        public static readonly string[] presenceParams = { "PresenceServerList", "EnablePresence" };
    }

    /// <summary>
    /// Names of the instant message settings.
    /// </summary>
    public static class InstantMessageParams
    {
        public static readonly string[] AllInstantMessageParams = { "InstantMsgEnabled", "InstantMsgDomain" };
    }

    /// <summary>
    /// Names of the media encryption settings.
    /// </summary>
    public static class EncryptionParams
    {
        public static readonly string[] encryptionParams = { "MediaEncryptionParameters" };
    }

    /// <summary>
    /// Names of the messaging settings; they are fetched again once the endpoint info has been downloaded.
    /// </summary>
    public static class MessagingParams
    {
        public static readonly string[] MessagingParameters = { "MessagingAppPhoneNumber" };
    }

    /// <summary>
    /// Names of the main window settings.
    /// </summary>
    public static class WindowSettingParams
    {
        public static readonly string[] WindowSettingParameters = { "WindowBehaviorOnX" };
    }
}
