/*
 * Translates a configuration-parameter enum value into the string key used for that setting. The
 * lookup is one static method on the partial SparkConfig class, so it reads no instance state and
 * needs no prior setup or call order. The method tests the value against a fixed list of enum
 * members, one after another, and returns the literal paired with the first match. A value with no
 * branch yields null instead of throwing, so null is how any caller learns that the parameter has
 * no registered name.
 */
using Microsoft.Practices.Unity;

    public partial class SparkConfig
    {
        #region Public methods
        /// <summary>
        /// The key cannot be derived from the enum member's name by rule, so each name must be
        /// written out in a branch. Most keys look like a PascalCase form of the member's name
        /// without its eCONFIG_ prefix, but some do not. For example, eCONFIG_RF_C3262_SUPPORT
        /// gives "RFC3262Support", eCONFIG_CAL_L__CONTRO_L_802__PRIORITY gives
        /// "CALL_CONTROL_802_PRIORITY", and eCONFIG_1ST_THRESHOLD_PROCESS gives
        /// "1stThresholdProcess". A new enum member gets no key until a branch is added for it.
        /// Until then, and for any integer cast to the enum that matches no member, the result is
        /// null.
        /// </summary>
        public static string GetParamNameFromParamEnum(SparkConfig.etConfigParameter eParam)
        {
            // The checks run strictly in order, and the first equality that holds returns. If two
            // enum members share one underlying value, the earlier branch's key is returned for
            // both. Cost grows with a member's position in the chain. For example,
            // eCONFIG_HW_VERSION fails the first eleven comparisons and matches on the twelfth,
            // returning "HwVersion". A value that matches nothing is compared against every branch
            // before the final else returns null.
            if (SparkConfig.etConfigParameter.eCONFIG_GROUP_ALLOCATION == eParam)
                return "GroupAllocation";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIGNALING_PROTOCOL_ALLOCATION == eParam)
                return "SignalingProtocolAllocation";
            else if (SparkConfig.etConfigParameter.eCONFIG_SETTINGS_FILE_SECURE_DOWNLOAD_REQUIRED == eParam)
                return "SettingsFileSecureDownloadRequired";
            else if (SparkConfig.etConfigParameter.eCONFIG_SETTINGS_FILE_ACCEPT_SECURE_DOWNLOAD_ONLY == eParam)
                return "SettingsFileAcceptSecureDownloadOnly";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_MODEL_IDENTIFIER_COMPLETE == eParam)
                return "PhoneModelIdentifierComplete";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_MODEL_IDENTIFIER_SHORT_CODE == eParam)
                return "PhoneModelIdentifierShortCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_COM_CODE == eParam)
                return "PhoneComCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_SERIAL_NUMBER == eParam)
                return "PhoneSerialNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_PRINTED_WIRED_BOARD_COM_CODE == eParam)
                return "PrintedWiredBoardComCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_PRINTED_WIRED_BOARD_SERIAL_NUMBER == eParam)
                return "PrintedWiredBoardSerialNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_OWN_MAC_ADDRESS == eParam)
                return "OwnMacAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_HW_VERSION == eParam)
                return "HwVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_HW_GENERATION == eParam)
                return "HwGeneration";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ZERO_DBM_MODE == eParam)
                return "AudioZeroDbmMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEBUG_DEV_TOOLS_ENABLED == eParam)
                return "DebugDevToolsEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_SB_M1_SW_VERSION == eParam)
                return "SBM1SwVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_SB_M2_SW_VERSION == eParam)
                return "SBM2SwVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_SB_M3_SW_VERSION == eParam)
                return "SBM3SwVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_OPTIONS_SCREEN == eParam)
                return "ProvideOptionsScreen";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_NETWORK_INFO_SCREEN == eParam)
                return "ProvideNetworkInfoScreen";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_LOGOUT == eParam)
                return "ProvideLogout";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_CALL_LOG == eParam)
                return "EnableCallLog";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_REDIAL == eParam)
                return "EnableRedial";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_REDIAL_LIST == eParam)
                return "EnableRedialList";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_CONTACTS == eParam)
                return "EnableContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_MODIFY_CONTACTS == eParam)
                return "EnableModifyContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_PRESENCE == eParam)
                return "EnablePresence";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_IM == eParam)
                return "EnableIM";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULAR_MESSAGING_ENABLED == eParam)
                return "ModularMessagingEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711_ALAW == eParam)
                return "EnableG711Alaw";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_G711MULAW == eParam)
                return "EnableG711mulaw";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_G729 == eParam)
                return "EnableG729";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_G722 == eParam)
                return "EnableG722";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_G726 == eParam)
                return "EnableG726";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISAC == eParam)
                return "EnableISAC";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_ILBC == eParam)
                return "EnableILBC";
            else if (SparkConfig.etConfigParameter.eCONFIG_ILBC_PAYLOAD_TYPE == eParam)
                return "ILBCPayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODE_ILBC == eParam)
                return "ModeILBC";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_ISACSWB == eParam)
                return "EnableISACSWB";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_DIALING_RULES == eParam)
                return "EnableDialingRules";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO == eParam)
                return "EnableVideo";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_EXCHANGE_CALENDAR == eParam)
                return "ProvideExchangeCalendar";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_EXCHANGE_CONTACTS == eParam)
                return "ProvideExchangeContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_VIDEO_OPTION == eParam)
                return "ProvideVideoOption";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_SERVER_ADDRESS == eParam)
                return "ConferenceServerAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_SERVICE_ADDRESS == eParam)
                return "ConferenceServiceAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_SERVER_PORT == eParam)
                return "ConferenceServerPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_NUM_CONFERENCE_RESOURCES == eParam)
                return "MaxNumConferenceResources";
            else if (SparkConfig.etConfigParameter.eCONFIG_EVENT_NOTIFY_GALDEVIA_MAX_USERS == eParam)
                return "EventNotifyGaldeviaMaxUsers";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_BLUEPRINT_INFO == eParam)
                return "ConferenceBlueprintInfo";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_SECURE_HTTP_FOR_CONFERENCING_SERVICE == eParam)
                return "UseSecureHTTPForConferencingService";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_FACTORY_URI == eParam)
                return "ConferenceFactoryURI";
            else if (SparkConfig.etConfigParameter.eCONFIG_REQUEST_GZIPPED_SIP_PAYLOADS == eParam)
                return "RequestGzippedSipPayloads";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_SPLIT_BEHAVIOR == eParam)
                return "ConferenceSplitBehavior";
            else if (SparkConfig.etConfigParameter.eCONFIG_MMCS_VIDEO_GROUP1_BANDWIDTH_REDUCTION_TOLERANCE == eParam)
                return "MMCSVideoGroup1BandwidthReductionTolerance";
            else if (SparkConfig.etConfigParameter.eCONFIG_MMCS_VIDEO_GROUP2_BANDWIDTH_REDUCTION_TOLERANCE == eParam)
                return "MMCSVideoGroup2BandwidthReductionTolerance";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_AUTO_VIDEO_LAYOUT == eParam)
                return "EnableAutoVideoLayout";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_ONE_PLUS_THREE_LAYOUT == eParam)
                return "EnableOnePlusThreeLayout";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIGNAL_P_CONFERENCE_SIP_HEADER == eParam)
                return "SignalPConferenceSIPHeader";
            else if (SparkConfig.etConfigParameter.eCONFIG_P_CONF_OUTDIAL_PROMPT == eParam)
                return "PConfOutdialPrompt";
            else if (SparkConfig.etConfigParameter.eCONFIG_P_CONF_FEEDBACK_PROMPTS == eParam)
                return "PConfFeedbackPrompts";
            else if (SparkConfig.etConfigParameter.eCONFIG_SHOW_PHONE_SCREEN_ON_CALL == eParam)
                return "ShowPhoneScreenOnCall";
            else if (SparkConfig.etConfigParameter.eCONFIG_SHOW_PHONE_SCREEN_ON_ALERT == eParam)
                return "ShowPhoneScreenOnAlert";
            else if (SparkConfig.etConfigParameter.eCONFIG_DISPLAY_CALL_TIMERS == eParam)
                return "DisplayCallTimers";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_VISUAL_ALERTING == eParam)
                return "UseVisualAlerting";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_MUTE_ALERTING == eParam)
                return "UseMuteAlerting";
            else if (SparkConfig.etConfigParameter.eCONFIG_MUTE_ALERTING_BLOCK == eParam)
                return "MuteAlertingBlock";
            else if (SparkConfig.etConfigParameter.eCONFIG_EFFECT_OF_REDIAL_BUTTON == eParam)
                return "EffectOfRedialButton";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEFAULT_AUDIO_PATH == eParam)
                return "DefaultAudioPath";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUTO_ANSWER_MODE == eParam)
                return "AutoAnswerMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_BACKLIGHT_OFF_TIMER == eParam)
                return "BacklightOffTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_CLICKS_ENABLED == eParam)
                return "ButtonClicksEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_ERRORTONE_ENABLED == eParam)
                return "ErrortoneEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_PERSONAL_RING_TONE_PATTERN == eParam)
                return "PersonalRingTonePattern";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_PICKUP_RING_TYPE_USER_SELECTION == eParam)
                return "CallPickupRingTypeUserSelection";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_PICKUP_INDICATION == eParam)
                return "CallPickupIndication";
            else if (SparkConfig.etConfigParameter.eCONFIG_TEAM_BUTTON_RING_TYPE == eParam)
                return "TeamButtonRingType";
            else if (SparkConfig.etConfigParameter.eCONFIG_TEAM_BUTTON_RING_TYPE_USER_SELECTION == eParam)
                return "TeamButtonRingTypeUserSelection";
            else if (SparkConfig.etConfigParameter.eCONFIG_HANDSFREE_OPERATIONAL_MODE == eParam)
                return "HandsfreeOperationalMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_HEADSET_OPERATIONAL_MODE == eParam)
                return "HeadsetOperationalMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ALERT_MODE == eParam)
                return "AudioAlertMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_SESSION_APPEARANCES == eParam)
                return "MaxSessionAppearances";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_ALPHANUMERIC_DIALING == eParam)
                return "EnableAlphanumericDialing";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_EDITED_DIALING == eParam)
                return "ProvideEditedDialing";
            else if (SparkConfig.etConfigParameter.eCONFIG_CRAFT_PROCEDURE_RESTRICTIONS == eParam)
                return "CraftProcedureRestrictions";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENHANCED_LOCAL_DIALING_ENABLED == eParam)
                return "EnhancedLocalDialingEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_TYPE_DIGIT_CONVERSION_SUPPORT == eParam)
                return "CallTypeDigitConversionSupport";
            else if (SparkConfig.etConfigParameter.eCONFIG_SEND_DTMF_TYPE == eParam)
                return "SendDtmfType";
            else if (SparkConfig.etConfigParameter.eCONFIG_ACTIVATE_AUTO_HOLD == eParam)
                return "ActivateAutoHold";
            else if (SparkConfig.etConfigParameter.eCONFIG_ADDITIONAL_FORWARDING_FEATURES == eParam)
                return "AdditionalForwardingFeatures";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_SCREEN_EXT_URL == eParam)
                return "PhoneScreenExtURL";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_LOCAL_CONFERENCE_PARTIES == eParam)
                return "MaxLocalConferenceParties";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_TYPE == eParam)
                return "ConferenceType";
            else if (SparkConfig.etConfigParameter.eCONFIG_SELECT_RINGING_CALL_APPEARANCE_ON_OFF_HOOK == eParam)
                return "SelectRingingCallAppearanceOnOffHook";
            else if (SparkConfig.etConfigParameter.eCONFIG_SELECT_RINGING_BRIDGED_APPEARANCE_ON_OFF_HOOK == eParam)
                return "SelectRingingBridgedAppearanceOnOffHook";
            else if (SparkConfig.etConfigParameter.eCONFIG_VISITING_USER_MODE == eParam)
                return "VisitingUserMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_QUICK_LOGIN_STATUS == eParam)
                return "QuickLoginStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FWD_ALL_ADDR == eParam)
                return "CallFwdAllAddr";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FWD_ALL_ACTIVE == eParam)
                return "CallFwdAllActive";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FWD_BUSY_ADDR == eParam)
                return "CallFwdBusyAddr";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FWD_BUSY_ACTIVE == eParam)
                return "CallFwdBusyActive";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FWD_NO_ANS_ADDR == eParam)
                return "CallFwdNoAnsAddr";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FWD_NO_ANS_ACTIVE == eParam)
                return "CallFwdNoAnsActive";
            else if (SparkConfig.etConfigParameter.eCONFIG_INGRESS_DTMF_VOL_LEVEL == eParam)
                return "IngressDtmfVolLevel";
            else if (SparkConfig.etConfigParameter.eCONFIG_AGC_FOR_HANDSET == eParam)
                return "AgcForHandset";
            else if (SparkConfig.etConfigParameter.eCONFIG_AGC_FOR_HEADSET == eParam)
                return "AgcForHeadset";
            else if (SparkConfig.etConfigParameter.eCONFIG_AGC_FOR_SPEAKER == eParam)
                return "AgcForSpeaker";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENVIRONMENT_SELECTION_INDEX == eParam)
                return "AudioEnvironmentSelectionIndex";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIDETONE_SETTINGS_HEADSET == eParam)
                return "SidetoneSettingsHeadset";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIDETONE_SETTINGS_HANDSET == eParam)
                return "SidetoneSettingsHandset";
            else if (SparkConfig.etConfigParameter.eCONFIG_REDIRECT_TONE == eParam)
                return "RedirectTone";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_USER_DISPLAYNAME == eParam)
                return "SipUserDisplayname";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_DISPLAY_NAME == eParam)
                return "UserDisplayName";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAVORITES == eParam)
                return "Favorites";
            else if (SparkConfig.etConfigParameter.eCONFIG_PERSONAL_LABELS == eParam)
                return "PersonalLabels";
            else if (SparkConfig.etConfigParameter.eCONFIG_CNG_LABEL == eParam)
                return "CngLabel";
            else if (SparkConfig.etConfigParameter.eCONFIG_DISPLAY_BRIGHTNESS == eParam)
                return "DisplayBrightness";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_MODULE1_BRIGHTNESS == eParam)
                return "ButtonModule1Brightness";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_MODULE2_BRIGHTNESS == eParam)
                return "ButtonModule2Brightness";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_MODULE3_BRIGHTNESS == eParam)
                return "ButtonModule3Brightness";
            else if (SparkConfig.etConfigParameter.eCONFIG_DISPLAY_CONTRAST == eParam)
                return "DisplayContrast";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_MODULE1_CONTRAST == eParam)
                return "ButtonModule1Contrast";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_MODULE2_CONTRAST == eParam)
                return "ButtonModule2Contrast";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUTTON_MODULE3_CONTRAST == eParam)
                return "ButtonModule3Contrast";
            else if (SparkConfig.etConfigParameter.eCONFIG_SKINS == eParam)
                return "Skins";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_SKIN == eParam)
                return "CurrentSkin";
            else if (SparkConfig.etConfigParameter.eCONFIG_LOGOS == eParam)
                return "Logos";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_LOGO == eParam)
                return "CurrentLogo";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_CONTENT == eParam)
                return "CurrentContent";
            else if (SparkConfig.etConfigParameter.eCONFIG_CRAFT_MENU_DISPLAY_AST_OPTION == eParam)
                return "CraftMenuDisplayASTOption";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULE_ONE_CONNECT == eParam)
                return "ModuleOneConnect";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULE_TWO_CONNECT == eParam)
                return "ModuleTwoConnect";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULE_THREE_CONNECT == eParam)
                return "ModuleThreeConnect";
            else if (SparkConfig.etConfigParameter.eCONFIG_DISPLAY_NAME_NUMBER == eParam)
                return "DisplayNameNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_SYSTEM_LANGUAGE_FILE == eParam)
                return "SystemLanguageFile";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_PREFERRED_LANGUAGE == eParam)
                return "UserPreferredLanguage";
            else if (SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_FILE_IN_USE == eParam)
                return "LanguageFileInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_IN_USE == eParam)
                return "LanguageInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_BUILTIN_LANGUAGE_SELECTABLE == eParam)
                return "BuiltinLanguageSelectable";
            else if (SparkConfig.etConfigParameter.eCONFIG_LANGUAGES_RESOURCE_LIST == eParam)
                return "LanguagesResourceList";
            else if (SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_FILE_RESOURCE_LIST == eParam)
                return "LanguageFileResourceList";
            else if (SparkConfig.etConfigParameter.eCONFIG_COUNTRY == eParam)
                return "Country";
            else if (SparkConfig.etConfigParameter.eCONFIG_INPUT_METHOD == eParam)
                return "InputMethod";
            else if (SparkConfig.etConfigParameter.eCONFIG_FONT_IN_USE == eParam)
                return "FontInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_NUMBER_OF_ADDITIONAL_LANGUAGES == eParam)
                return "MaxNumberOfAdditionalLanguages";
            else if (SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_DIRECTION == eParam)
                return "LanguageDirection";
            else if (SparkConfig.etConfigParameter.eCONFIG_DATE_FORMAT == eParam)
                return "DateFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_TIME_FORMAT == eParam)
                return "TimeFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_OFFSET_TO_GMT_TIME == eParam)
                return "OffsetToGmtTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_DAYLIGHT_SAVING_SETTING_MODE == eParam)
                return "DaylightSavingSettingMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DAYLIGHT_SAVING_TIME_OFFSET == eParam)
                return "DaylightSavingTimeOffset";
            else if (SparkConfig.etConfigParameter.eCONFIG_DAYLIGHT_SAVING_TIME_START == eParam)
                return "DaylightSavingTimeStart";
            else if (SparkConfig.etConfigParameter.eCONFIG_DAYLIGHT_SAVING_TIME_STOP == eParam)
                return "DaylightSavingTimeStop";
            else if (SparkConfig.etConfigParameter.eCONFIG_OWN_IP_ADDRESS == eParam)
                return "OwnIPAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIRTUAL_IP_ADDRESS == eParam)
                return "VirtualIPAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEFAULT_GATEWAY_ADDRESS_LIST == eParam)
                return "DefaultGatewayAddressList";
            else if (SparkConfig.etConfigParameter.eCONFIG_ROUTER_IN_USE == eParam)
                return "RouterInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_SUBNET_MASK == eParam)
                return "SubnetMask";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_DHCP == eParam)
                return "UseDHCP";
            else if (SparkConfig.etConfigParameter.eCONFIG_DHCP_CHADDR_FIELD_NUMBER == eParam)
                return "DhcpChaddrFieldNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_DHCP_SITE_SPECIFIC_OPTION_NUMBER == eParam)
                return "DhcpSiteSpecificOptionNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_DHCP_LEASE_VIOLATION_FLAG == eParam)
                return "DhcpLeaseViolationFlag";
            else if (SparkConfig.etConfigParameter.eCONFIG_ICMP_DEST_UNREACHABLE_GENERATION == eParam)
                return "IcmpDestUnreachableGeneration";
            else if (SparkConfig.etConfigParameter.eCONFIG_ICMP_REDIRECT_PROCESSING == eParam)
                return "IcmpRedirectProcessing";
            else if (SparkConfig.etConfigParameter.eCONFIG_MTU_SIZE == eParam)
                return "MTUSize";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE_IP_ADDRESS == eParam)
                return "ReUseIPAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE_SUBNET_MASK == eParam)
                return "ReUseSubnetMask";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE_ROUTERS_LIST == eParam)
                return "ReUseRoutersList";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE_ROUTER_IN_USE == eParam)
                return "ReUseRouterInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE == eParam)
                return "ReUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE_TIMER == eParam)
                return "ReUseTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET1_INTERFACE_STATUS == eParam)
                return "Ethernet1InterfaceStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET2_INTERFACE_STATUS == eParam)
                return "Ethernet2InterfaceStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_PO_E_CONSERVATION_SUPPORT == eParam)
                return "PoEConservationSupport";
            else if (SparkConfig.etConfigParameter.eCONFIG_PO_E_CONSERVATION_MODE == eParam)
                return "PoEConservationMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_AUDIO == eParam)
                return "Layer2PriorityForAudio";
            else if (SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_SIGNALLING == eParam)
                return "Layer2PriorityForSignalling";
            else if (SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_AUDIO == eParam)
                return "DscpForAudio";
            else if (SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_SIGNALING == eParam)
                return "DscpForSignaling";
            else if (SparkConfig.etConfigParameter.eCONFIG_LAYER2_QOS_MODE == eParam)
                return "Layer2QosMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_VLAN_ID == eParam)
                return "VlanId";
            else if (SparkConfig.etConfigParameter.eCONFIG_VLAN_ID_INIT_VALUE == eParam)
                return "VlanIdInitValue";
            else if (SparkConfig.etConfigParameter.eCONFIG_VLAN_TEST_TIMER == eParam)
                return "VlanTestTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET2_INTERFACE_VLAN_SEPARATION == eParam)
                return "Ethernet2InterfaceVlanSeparation";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET2_INTERFACE_VLAN_ID == eParam)
                return "Ethernet2InterfaceVlanId";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET2_INTERFACE_PRIORITY == eParam)
                return "Ethernet2InterfacePriority";
            else if (SparkConfig.etConfigParameter.eCONFIG_LAYER_QOS_TAGGING_STATUS == eParam)
                return "LayerQosTaggingStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_VLAN_ID_IN_USE == eParam)
                return "VlanIdInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_RE_USE_LAYER_QOS_TAGGING_STATUS == eParam)
                return "ReUseLayerQosTaggingStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_VLAN_LIST == eParam)
                return "VlanList";
            else if (SparkConfig.etConfigParameter.eCONFIG_DOT1X_STATUS == eParam)
                return "Dot1xStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_DOT1X_MODE == eParam)
                return "Dot1xMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DOT1X_IDENTIFIER == eParam)
                return "Dot1xIdentifier";
            else if (SparkConfig.etConfigParameter.eCONFIG_DOT1X_PASSWORD == eParam)
                return "Dot1xPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_DOT1X_EAP_METHODS == eParam)
                return "Dot1xEAPMethods";
            else if (SparkConfig.etConfigParameter.eCONFIG_APPLICATION_NAME_TO_EXECUTE == eParam)
                return "ApplicationNameToExecute";
            else if (SparkConfig.etConfigParameter.eCONFIG_APPLICATION_NAME_IN_USE == eParam)
                return "ApplicationNameInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_BACKUP_SOFTWARE_NAME == eParam)
                return "BackupSoftwareName";
            else if (SparkConfig.etConfigParameter.eCONFIG_UPGRADE_FILE_NAME == eParam)
                return "UpgradeFileName";
            else if (SparkConfig.etConfigParameter.eCONFIG_DNS_SERVER_LIST == eParam)
                return "DnsServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_DNS_SERVER_IN_USE == eParam)
                return "DnsServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_DNS_DOMAIN == eParam)
                return "DnsDomain";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_PPM_SIP_PROXY == eParam)
                return "EnablePpmSipProxy";
            else if (SparkConfig.etConfigParameter.eCONFIG_FILE_SERVER_HTTP_DOWNLOAD_LIST == eParam)
                return "FileServerHttpDownloadList";
            else if (SparkConfig.etConfigParameter.eCONFIG_FILE_SERVER_HTTP_DOWNLOAD_IN_USE == eParam)
                return "FileServerHttpDownloadInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_FILE_SERVER_TLS_DOWNLOAD_LIST == eParam)
                return "FileServerTlsDownloadList";
            else if (SparkConfig.etConfigParameter.eCONFIG_FILE_SERVER_TLS_DOWNLOAD_IN_USE == eParam)
                return "FileServerTlsDownloadInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIRECTORY_FOR_HTTP_DOWNLOAD == eParam)
                return "DirectoryForHttpDownload";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIRECTORY_FOR_TLS_DOWNLOAD == eParam)
                return "DirectoryForTlsDownload";
            else if (SparkConfig.etConfigParameter.eCONFIG_PORT_FOR_HTTP_DOWNLOAD == eParam)
                return "PortForHttpDownload";
            else if (SparkConfig.etConfigParameter.eCONFIG_PORT_FOR_TLS_DOWNLOAD == eParam)
                return "PortForTlsDownload";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFIGURATION_SERVER_LIST == eParam)
                return "ConfigurationServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFIGURATION_SERVER_IN_USE == eParam)
                return "ConfigurationServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_REGISTRAR_LIST == eParam)
                return "SipRegistrarList";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_REG_PROXY_POLICY == eParam)
                return "SipRegProxyPolicy";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_REGISTRAR_IN_USE == eParam)
                return "SipRegistrarInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_PROXY_SERVER_LIST == eParam)
                return "SipProxyServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_CONTROLLER_LIST == eParam)
                return "SipControllerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_PERM_SIP_CONTROLLER_LIST == eParam)
                return "PermSipControllerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_PROXY_SERVER_IN_USE == eParam)
                return "SipProxyServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_PROXY_SERVER_VERSION == eParam)
                return "SipProxyServerVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_DOMAIN == eParam)
                return "SipDomain";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEFAULT_SIP_PORT == eParam)
                return "DefaultSipPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEFAULT_SIP_PORT_SECURE == eParam)
                return "DefaultSipPortSecure";
            else if (SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_LIST == eParam)
                return "PresenceServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_PRESENCE_SERVER_IN_USE == eParam)
                return "PresenceServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_MESSAGE_WAITING_IND_SERVER_LIST == eParam)
                return "MessageWaitingIndServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_MESSAGE_WAITING_IND_SERVER_IN_USE == eParam)
                return "MessageWaitingIndServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_MUSIC_ON_HOLD_SERVER_LIST == eParam)
                return "MusicOnHoldServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_MUSIC_ON_HOLD_SERVER_IN_USE == eParam)
                return "MusicOnHoldServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_SNTP_SERVER_LIST == eParam)
                return "SntpServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_SNTP_SERVER_IN_USE == eParam)
                return "SntpServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULAR_MESSAGING_SERVER_LIST == eParam)
                return "ModularMessagingServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULAR_MESSAGING_SERVER_IN_USE == eParam)
                return "ModularMessagingServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEFAULT_MODULAR_MESSAGING_SERVER_PORT == eParam)
                return "DefaultModularMessagingServerPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_SYS_LOG_SERVER_ADDRESS == eParam)
                return "SysLogServerAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTCP_MONITORING_IP_ADDRESS == eParam)
                return "RtcpMonitoringIpAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTCP_MONITORING_PORT_NUMBER == eParam)
                return "RtcpMonitoringPortNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_SERVER_LIST == eParam)
                return "ExchangeServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_SERVER_IN_USE == eParam)
                return "ExchangeServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_CNA_SERVER_LIST == eParam)
                return "CnaServerList";
            else if (SparkConfig.etConfigParameter.eCONFIG_CNA_SERVER_IN_USE == eParam)
                return "CnaServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_CNA_REGISTRATION_PORT == eParam)
                return "CnaRegistrationPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_SERVER_URI == eParam)
                return "ConferenceServerUri";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_SERVER_IN_USE == eParam)
                return "ConferenceServerInUse";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXTEND_RING_TONE == eParam)
                return "ExtendRingTone";
            else if (SparkConfig.etConfigParameter.eCONFIG_TPS_ADDRESS_LIST == eParam)
                return "TPSAddressList";
            else if (SparkConfig.etConfigParameter.eCONFIG_PUSH_SUBSCRIPTION_LIST == eParam)
                return "PushSubscriptionList";
            else if (SparkConfig.etConfigParameter.eCONFIG_PUSH_PORT == eParam)
                return "PushPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_PUSH_CAPABILITY == eParam)
                return "PushCapability";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROXY_SERVICE_VERSION == eParam)
                return "ProxyServiceVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_PRIMARY_PROXY_ENVIRONMENT == eParam)
                return "PrimaryProxyEnvironment";
            else if (SparkConfig.etConfigParameter.eCONFIG_REGISTRATION_WINDOW == eParam)
                return "RegistrationWindow";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_IN_NON_PPM_FORMAT == eParam)
                return "DialPlanInNonPpmFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LOCAL_AREA_CODE == eParam)
                return "DialPlanLocalAreaCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LOCAL_DIAL_AREA_CODE == eParam)
                return "DialPlanLocalDialAreaCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_COUNTRY_CODE == eParam)
                return "DialPlanCountryCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNAL_EXTENS_NUMB_LENGTH == eParam)
                return "DialPlanInternalExtensNumbLength";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_INTERNATIONAL_ACCESS_CODE == eParam)
                return "DialPlanInternationalAccessCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LONG_DISTANCE_ACCESS_CODE == eParam)
                return "DialPlanLongDistanceAccessCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_NATIONAL_PHONE_NUMB_LENGTH == eParam)
                return "DialPlanNationalPhoneNumbLength";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_OUTSIDE_LINE_ACCESS_CODE == eParam)
                return "DialPlanOutsideLineAccessCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_NUMBER == eParam)
                return "EmergencyNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_REMOVE_PSTN_ACCESS_PREFIX == eParam)
                return "EnableRemovePSTNAccessPrefix";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_DIALING_RULES == eParam)
                return "UserEnableDialingRules";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXTERNAL_APP_INTERFACE_PORT == eParam)
                return "ExternalAppInterfacePort";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXTERNAL_APP_INTERFACE_TRANSPORT_TYPE == eParam)
                return "ExternalAppInterfaceTransportType";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXTERNAL_APP_INTERFACE_STATUS == eParam)
                return "ExternalAppInterfaceStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_REGISTRATION_TIMER == eParam)
                return "RegistrationTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_RECOVERY_REGISTRATION_TIMER == eParam)
                return "RecoveryRegistrationTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_NO_DIGITS_ENTERED_TIMEOUT_DURATION == eParam)
                return "NoDigitsEnteredTimeoutDuration";
            else if (SparkConfig.etConfigParameter.eCONFIG_INTER_DIGIT_DIALING_TIMEOUT_DURATION == eParam)
                return "InterDigitDialingTimeoutDuration";
            else if (SparkConfig.etConfigParameter.eCONFIG_LINE_RESERVATION_TIMER == eParam)
                return "LineReservationTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_SCREEN_SAVER_ON_TIMER == eParam)
                return "ScreenSaverOnTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAILED_SESSION_REMOVAL_TIMER == eParam)
                return "FailedSessionRemovalTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_VISITING_USER_TIMER == eParam)
                return "VisitingUserTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTCP_MONITORING_PERIOD == eParam)
                return "RtcpMonitoringPeriod";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONTROLLER_SEARCH_INTERVAL == eParam)
                return "ControllerSearchInterval";
            else if (SparkConfig.etConfigParameter.eCONFIG_AST_CONFIRMATION_TIMER == eParam)
                return "ASTConfirmationTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_PICKUP_DELAYED_AUDIBLE_ALERT == eParam)
                return "CallPickupDelayedAudibleAlert";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_QUALITY_MONITORING_PERIOD == eParam)
                return "AudioQualityMonitoringPeriod";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_MODE == eParam)
                return "SipMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DISCOVER_GALDEVIA_ENVIRONMENT == eParam)
                return "DiscoverGaldeviaEnvironment";
            else if (SparkConfig.etConfigParameter.eCONFIG_SUBSCRIBE_SECURITY == eParam)
                return "SubscribeSecurity";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_SIGNAL_TRANSPORT_TYPE == eParam)
                return "SipSignalTransportType";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFIGURATION_SERVER_SECURE_MODE == eParam)
                return "ConfigurationServerSecureMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_CONFERENCE_CONTINUE == eParam)
                return "SipConferenceContinue";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FORWARD_STATUS == eParam)
                return "CallForwardStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FORWARD_DELAY == eParam)
                return "CallForwardDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_FORWARD_ADDRESS == eParam)
                return "CallForwardAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_COVERAGE_ADDRESS == eParam)
                return "CallCoverageAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_TRANSFER_MODE == eParam)
                return "CallTransferMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_PROVIDE_TRANSFER_TYPE == eParam)
                return "ProvideTransferType";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_EARLY_MEDIA == eParam)
                return "EnableEarlyMedia";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIGNALING_ADAPTOR == eParam)
                return "SignalingAdaptor";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_ALSIP_UA_NATIVE_TRANSPORT_LIBRARY == eParam)
                return "UseAlsipUANativeTransportLibrary";
            else if (SparkConfig.etConfigParameter.eCONFIG_PERIODIC_CHECK_FOR_AST_FEATURE_TIMEOUT == eParam)
                return "PeriodicCheckForASTFeatureTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_AST_FEATURE_TIMEOUT_VALUE == eParam)
                return "ASTFeatureTimeoutValue";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_HOLD_UNHOLD_RETRY_DELAY == eParam)
                return "SIPHoldUnholdRetryDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_RDS_INITIAL_RETRY_ATTEMPTS == eParam)
                return "RDSInitialRetryAttempts";
            else if (SparkConfig.etConfigParameter.eCONFIG_RDS_INITIAL_RETRY_TIME == eParam)
                return "RDSInitialRetryTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_RDS_MAX_RETRY_TIME == eParam)
                return "RDSMaxRetryTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_INBOUND_SUBSCRIPTION_GRANT_DURATION == eParam)
                return "InboundSubscriptionGrantDuration";
            else if (SparkConfig.etConfigParameter.eCONFIG_OUTBOUND_SUBSCRIPTION_REQUEST_DURATION == eParam)
                return "OutboundSubscriptionRequestDuration";
            else if (SparkConfig.etConfigParameter.eCONFIG_NETWORK_RECOVERY_ATTEMPT_MIN_DELAY == eParam)
                return "NetworkRecoveryAttemptMinDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_NETWORK_RECOVERY_ATTEMPT_MAX_DELAY == eParam)
                return "NetworkRecoveryAttemptMaxDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_QUAD_ZEROES_FOR_HOLD == eParam)
                return "UseQuadZeroesForHold";
            else if (SparkConfig.etConfigParameter.eCONFIG_SERVER_LINE_APPEARANCE_ID_FORMAT == eParam)
                return "ServerLineAppearanceIdFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_SERVER_LINE_OWNER_FORMAT == eParam)
                return "ServerLineOwnerFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_SERVER_LINE_OWNER_DOMAIN_FORMAT == eParam)
                return "ServerLineOwnerDomainFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_WAIT_FOR_UNREGISTRATION_TIMER == eParam)
                return "WaitForUnregistrationTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_WAIT_FOR_REGISTRATION_TIMER == eParam)
                return "WaitForRegistrationTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAST_RESPONSE_TIMEOUT == eParam)
                return "FastResponseTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAILBACK_POLICY == eParam)
                return "FailbackPolicy";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_ALL_EXT_DEST == eParam)
                return "EcfAllExtDest";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_ALL_EXT_ACTION == eParam)
                return "EcfAllExtAction";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_ALL_INT_DEST == eParam)
                return "EcfAllIntDest";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_ALL_INT_ACTION == eParam)
                return "EcfAllIntAction";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_BUSY_EXT_DEST == eParam)
                return "EcfBusyExtDest";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_BUSY_EXT_ACTION == eParam)
                return "EcfBusyExtAction";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_BUSY_INT_DEST == eParam)
                return "EcfBusyIntDest";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_BUSY_INT_ACTION == eParam)
                return "EcfBusyIntAction";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_NOREPLY_EXT_DEST == eParam)
                return "EcfNoreplyExtDest";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_NOREPLY_EXT_ACTION == eParam)
                return "EcfNoreplyExtAction";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_NOREPLY_INT_DEST == eParam)
                return "EcfNoreplyIntDest";
            else if (SparkConfig.etConfigParameter.eCONFIG_ECF_NOREPLY_INT_ACTION == eParam)
                return "EcfNoreplyIntAction";
            else if (SparkConfig.etConfigParameter.eCONFIG_SNTP_SYNC_INTERVAL == eParam)
                return "SntpSyncInterval";
            else if (SparkConfig.etConfigParameter.eCONFIG_SNTP_SYNC_RANDOMIZATION_INTERVAL == eParam)
                return "SntpSyncRandomizationInterval";
            else if (SparkConfig.etConfigParameter.eCONFIG_TCP_KEEP_ALIVE_TIME == eParam)
                return "TcpKeepAliveTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_TCP_KEEP_ALIVE_INTERVAL == eParam)
                return "TcpKeepAliveInterval";
            else if (SparkConfig.etConfigParameter.eCONFIG_TCP_KEEP_ALIVE_STATUS == eParam)
                return "TcpKeepAliveStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_RTCP == eParam)
                return "EnableRtcp";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTCP_FLOWRATE == eParam)
                return "RtcpFlowrate";
            else if (SparkConfig.etConfigParameter.eCONFIG_DTMF_PAYLOAD_TYPE == eParam)
                return "DTMFPayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_G726_PAYLOAD_TYPE == eParam)
                return "G726PayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_ISAC_PAYLOAD_TYPE == eParam)
                return "ISACPayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_ISACSWB_PAYLOAD_TYPE == eParam)
                return "ISACSWBPayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_SYMMETRIC_RTP == eParam)
                return "SymmetricRTP";
            else if (SparkConfig.etConfigParameter.eCONFIG_MEDIA_ENCRYPTION_PARAMETERS == eParam)
                return "MediaEncryptionParameters";
            else if (SparkConfig.etConfigParameter.eCONFIG_SDP_CAP_NEG == eParam)
                return "SdpCapNeg";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENFORCE_SIPS_URI == eParam)
                return "EnforceSipsUri";
            else if (SparkConfig.etConfigParameter.eCONFIG_RF_C3262_SUPPORT == eParam)
                return "RFC3262Support";
            else if (SparkConfig.etConfigParameter.eCONFIG_CN_F16_PAYLOAD_TYPE == eParam)
                return "CNF16PayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_CN_F32_PAYLOAD_TYPE == eParam)
                return "CNF32PayloadType";
            else if (SparkConfig.etConfigParameter.eCONFIG_ALLOWABLE_SOURCE_IP_ADDRESSES_FOR_SNMP_QUERIES == eParam)
                return "AllowableSourceIpAddressesForSnmpQueries";
            else if (SparkConfig.etConfigParameter.eCONFIG_SNMP_COMMUNITY_NAME_STRING == eParam)
                return "SnmpCommunityNameString";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_WAIT == eParam)
                return "MyCertWait";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_RENEW == eParam)
                return "MyCertRenew";
            else if (SparkConfig.etConfigParameter.eCONFIG_TRUST_CERTS == eParam)
                return "TrustCerts";
            else if (SparkConfig.etConfigParameter.eCONFIG_TRUST_LIST == eParam)
                return "TrustList";
            else if (SparkConfig.etConfigParameter.eCONFIG_NV_TRUST_CERTS == eParam)
                return "NvTrustCerts";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_URL == eParam)
                return "MyCertURL";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_CN == eParam)
                return "MyCertCN";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_DN == eParam)
                return "MyCertDN";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_KEY_LEN == eParam)
                return "MyCertKeyLen";
            else if (SparkConfig.etConfigParameter.eCONFIG_MY_CERT_CA_IDENTIFIER == eParam)
                return "MyCertCAIdentifier";
            else if (SparkConfig.etConfigParameter.eCONFIG_HTTP_PROXY == eParam)
                return "HttpProxy";
            else if (SparkConfig.etConfigParameter.eCONFIG_HTTP_EXCEPTION_DOMAINS == eParam)
                return "HttpExceptionDomains";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_TRUST_CERTS == eParam)
                return "MaxTrustCerts";
            else if (SparkConfig.etConfigParameter.eCONFIG_FILE_SERVER_TLS_IDENTIFICATION_REQUIRED == eParam)
                return "FileServerTlsIdentificationRequired";
            else if (SparkConfig.etConfigParameter.eCONFIG_CERT_THUMBPRINT == eParam)
                return "CertThumbprint";
            else if (SparkConfig.etConfigParameter.eCONFIG_LLDP_ENABLED == eParam)
                return "LLDPEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_FIR == eParam)
                return "EnableFIR";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_PLI == eParam)
                return "EnablePLI";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_TMMBR == eParam)
                return "EnableTMMBR";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTCP_FEEDBACK_PAYLOADS == eParam)
                return "RtcpFeedbackPayloads";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_PINHOLE_KEEP_ALIVE == eParam)
                return "AudioPinholeKeepAlive";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PINHOLE_KEEP_ALIVE == eParam)
                return "VideoPinholeKeepAlive";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_PINHOLE_KEEP_ALIVE_FOR_FIRST_PACKET == eParam)
                return "AudioPinholeKeepAliveForFirstPacket";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PINHOLE_KEEP_ALIVE_FOR_FIRST_PACKET == eParam)
                return "VideoPinholeKeepAliveForFirstPacket";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_AUDIO_CODEC_RECEIVE == eParam)
                return "CurrentAudioCodecReceive";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_AUDIO_CODEC_TRANSMIT == eParam)
                return "CurrentAudioCodecTransmit";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAR_END_AUDIO_IP_ADDRESS == eParam)
                return "FarEndAudioIpAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAR_END_AUDIO_PORT == eParam)
                return "FarEndAudioPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_OWN_AUDIO_PORT == eParam)
                return "OwnAudioPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_PACKETIZATION_DELAY == eParam)
                return "CurrentPacketizationDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_NETWORK_JITTER_DELAY == eParam)
                return "CurrentNetworkJitterDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTP_PORT_LOW == eParam)
                return "RtpPortLow";
            else if (SparkConfig.etConfigParameter.eCONFIG_RTP_PORT_RANGE == eParam)
                return "RtpPortRange";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIG_PORT_LOW == eParam)
                return "SigPortLow";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIG_PORT_RANGE == eParam)
                return "SigPortRange";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEBUG_ENABLED == eParam)
                return "DebugEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_SYS_LOG_ENABLED == eParam)
                return "SysLogEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_WINDOWS_OUTPUT_ENABLED == eParam)
                return "WindowsOutputEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_SYS_LOG_LEVEL == eParam)
                return "SysLogLevel";
            else if (SparkConfig.etConfigParameter.eCONFIG_LOCAL_LOG_LEVEL == eParam)
                return "LocalLogLevel";
            else if (SparkConfig.etConfigParameter.eCONFIG_LOG_CATEGORY_LIST == eParam)
                return "LogCategoryList";
            else if (SparkConfig.etConfigParameter.eCONFIG_REMOTE_LOG_ENABLED == eParam)
                return "RemoteLogEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_MASTER_CONTROL_VOLUME_UPDATE == eParam)
                return "EnableMasterControlVolumeUpdate";
            else if (SparkConfig.etConfigParameter.eCONFIG_APPLICATION_DOWNLOAD_STATUS == eParam)
                return "ApplicationDownloadStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_UPGRADE_FILE_EXECUTION_STATUS == eParam)
                return "UpgradeFileExecutionStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_RESTART_COUNTER == eParam)
                return "RestartCounter"; 
            else if (SparkConfig.etConfigParameter.eCONFIG_RESOURCE_MEMORY_LIMIT == eParam)
                return "ResourceMemoryLimit";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET1_INTERFACE_CURRENT_OPERATIONAL_MODE == eParam)
                return "Ethernet1InterfaceCurrentOperationalMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_ETHERNET2_INTERFACE_CURRENT_OPERATIONAL_MODE == eParam)
                return "Ethernet2InterfaceCurrentOperationalMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_LAST_LOGIN_STATUS == eParam)
                return "LastLoginStatus";
            else if (SparkConfig.etConfigParameter.eCONFIG_VISITING_USER_PRIMARY_PHONE == eParam)
                return "VisitingUserPrimaryPhone";
            else if (SparkConfig.etConfigParameter.eCONFIG_SUPPORT_GIGABIT == eParam)
                return "SupportGigabit";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ACCOUNT == eParam)
                return "SipUserAccount";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_USER_ID == eParam)
                return "SipUserId";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_SIP_USER_ID == eParam)
                return "EnableSipUserId";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIP_USER_PASSWORD == eParam)
                return "SipUserPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_ADMIN_USER_PASSWORD == eParam)
                return "AdminUserPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_PREV_SIP_USER_ACCOUNT == eParam)
                return "PrevSipUserAccount";
            else if (SparkConfig.etConfigParameter.eCONFIG_SHORT_FORM_USER_ID == eParam)
                return "ShortFormUserId";
            else if (SparkConfig.etConfigParameter.eCONFIG_LONG_FORM_USER_ID == eParam)
                return "LongFormUserId";
            else if (SparkConfig.etConfigParameter.eCONFIG_E164_USER_ID == eParam)
                return "E164UserId";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_HISTORY_ACTIVATED == eParam)
                return "CallHistoryActivated";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_HISTORY_LOGGING_BRIDGED_CALLS == eParam)
                return "CallHistoryLoggingBridgedCalls";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_HISTORY_MAX_ENTRIES == eParam)
                return "CallHistoryMaxEntries";
            else if (SparkConfig.etConfigParameter.eCONFIG_CALL_HISTORY_PERSISTENT == eParam)
                return "CallHistoryPersistent";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_CONTACTS_ENTRIES == eParam)
                return "MaxContactsEntries";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_MULTIPLE_CONTACT_WARNING == eParam)
                return "EnableMultipleContactWarning";
            else if (SparkConfig.etConfigParameter.eCONFIG_PREVIOUSLY_IN_AST == eParam)
                return "PreviouslyInAST";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_SERVER_BASED_PRESENCE == eParam)
                return "EnableServerBasedPresence";
            else if (SparkConfig.etConfigParameter.eCONFIG_PRESENCE_LIST_REQUEST_URI_FORMAT == eParam)
                return "PresenceListRequestURIFormat";
            else if (SparkConfig.etConfigParameter.eCONFIG_PERIODIC_PRESENCE_LIST_TIMEOUT == eParam)
                return "PeriodicPresenceListTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_AUTOMATIC_ON_THE_PHONE_PRESENCE == eParam)
                return "EnableAutomaticOnThePhonePresence";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_AUTOMATIC_IDLE_PRESENCE == eParam)
                return "EnableAutomaticIdlePresence";
            else if (SparkConfig.etConfigParameter.eCONFIG_LOCAL_PRESENCE_UPDATE_DELAY_TIMER == eParam)
                return "LocalPresenceUpdateDelayTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_OFFLINE_USER_PERIODIC_QUERY_TIMER == eParam)
                return "OfflineUserPeriodicQueryTimer";
            else if (SparkConfig.etConfigParameter.eCONFIG_OFFLINE_USERS_TO_POLL_LIMIT == eParam)
                return "OfflineUsersToPollLimit";
            else if (SparkConfig.etConfigParameter.eCONFIG_WAIT_FOR_IM_RESPONSE_TIME_INTERVAL == eParam)
                return "WaitForIMResponseTimeInterval";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_EXCHANGE_CONTACTS == eParam)
                return "UseExchangeContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_EXCHANGE_CALENDAR == eParam)
                return "UseExchangeCalendar";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_USER_DOMAIN == eParam)
                return "ExchangeUserDomain";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_USER_ACCOUNT == eParam)
                return "ExchangeUserAccount";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_USER_PASSWORD == eParam)
                return "ExchangeUserPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_EXCHANGE_REMINDER == eParam)
                return "EnableExchangeReminder";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_REMINDER_TIME == eParam)
                return "ExchangeReminderTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_SNOOZE_TIME == eParam)
                return "ExchangeSnoozeTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_REMINDER_TONE == eParam)
                return "ExchangeReminderTone";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_NOTIFY_LOCAL_PORT == eParam)
                return "ExchangeNotifyLocalPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_NOTIFY_SUBSCRIPTION_PERIOD == eParam)
                return "ExchangeNotifySubscriptionPeriod";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCHANGE_AUTO_SNOOZE_TIME == eParam)
                return "ExchangeAutoSnoozeTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_NON_PERSISTENT_EXCHANGE_USER_ACCOUNT == eParam)
                return "NonPersistentExchangeUserAccount";
            else if (SparkConfig.etConfigParameter.eCONFIG_NON_PERSISTENT_EXCHANGE_USER_PASSWORD == eParam)
                return "NonPersistentExchangeUserPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_ALWAYS_PROMPT_FOR_USERNAME_AND_PASSWORD == eParam)
                return "AlwaysPromptForUsernameAndPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_CURRENT_EXCHANGE_USER_DOMAIN == eParam)
                return "CurrentExchangeUserDomain";
            else if (SparkConfig.etConfigParameter.eCONFIG_MESSAGING_APP_PHONE_NUMBER == eParam)
                return "MessagingAppPhoneNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULAR_MESSAGING_USER_ACCOUNT == eParam)
                return "ModularMessagingUserAccount";
            else if (SparkConfig.etConfigParameter.eCONFIG_MODULAR_MESSAGING_USER_PASSWORD == eParam)
                return "ModularMessagingUserPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_MESSAGE_WAITING_EXTENSION == eParam)
                return "MessageWaitingExtension";
            else if (SparkConfig.etConfigParameter.eCONFIG_PSTN_VOICEMAIL_NUMBER == eParam)
                return "PSTNVoicemailNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_BROWSER_PROXY_EXCEPTION_DOMAINS == eParam)
                return "WmlBrowserProxyExceptionDomains";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_BROWSER_HOME_PAGE == eParam)
                return "WmlBrowserHomePage";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_BROWSER_IDLE_TIME == eParam)
                return "WmlBrowserIdleTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_BROWSER_IDLE_URI == eParam)
                return "WmlBrowserIdleUri";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_BROWSER_PROXY_PORT == eParam)
                return "WmlBrowserProxyPort";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_BROWSER_PROXY_SERVER == eParam)
                return "WmlBrowserProxyServer";
            else if (SparkConfig.etConfigParameter.eCONFIG_GALDEVIA_MENU_ADMINISTRATION_URI == eParam)
                return "GaldeviaMenuAdministrationUri";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_REALM == eParam)
                return "WmlRealm";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_USER_ID == eParam)
                return "WmlUserId";
            else if (SparkConfig.etConfigParameter.eCONFIG_WML_PASSWORD == eParam)
                return "WmlPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_PHONE_LOCK == eParam)
                return "EnablePhoneLock";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_LOCK_STATE == eParam)
                return "PhoneLockState";
            else if (SparkConfig.etConfigParameter.eCONFIG_PHONE_LOCK_IDLE_TIME == eParam)
                return "PhoneLockIdleTime";
            else if (SparkConfig.etConfigParameter.eCONFIG_SIGNAL_PROTOCOL == eParam)
                return "SignalProtocol";
            else if (SparkConfig.etConfigParameter.eCONFIG_ALLOW_SIGNAL_PROTOCOL_CHANGE == eParam)
                return "AllowSignalProtocolChange";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_VIDEO == eParam)
                return "UserEnableVideo";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSED == eParam)
                return "VideoLicensed";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_VIDEO_LICENSE_OVERRIDE == eParam)
                return "EnableVideoLicenseOverride";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_LICENSE_OVERRIDE_EXPIRY_DATE == eParam)
                return "VideoLicenseOverrideExpiryDate";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_TEST_AUDIO_ADAPTER == eParam)
                return "EnableTestAudioAdapter";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_SUPPORT_CM_BASED_CONFERENCE == eParam)
                return "EnableSupportCMBasedConference";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_SUPPORT_MX_CONFERENCE == eParam)
                return "EnableSupportMXConference";
            else if (SparkConfig.etConfigParameter.eCONFIG_UI_MAX_SESSION_APPEARANCES == eParam)
                return "UIMaxSessionAppearances";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_AGC == eParam)
                return "AudioEnableAGC";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_AGC_MODE == eParam)
                return "AudioAGCMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_AGC_TARGET_LEVELD_B_OV == eParam)
                return "AudioAGCTargetLeveldBOv";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_AGC_DIGITAL_COMP_GAIN_DB == eParam)
                return "AudioAGCDigitalCompGainDB";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_AGC_ENABLE_LIMITER == eParam)
                return "AudioAGCEnableLimiter";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_PLAYOUT_MODE == eParam)
                return "AudioPlayoutMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_BACKGROUND_NOISE_MODE == eParam)
                return "AudioBackgroundNoiseMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_VAD == eParam)
                return "AudioEnableVAD";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_VAD_MODE == eParam)
                return "AudioVADMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_DISABLE_SILENCE_SUPP == eParam)
                return "AudioDisableSilenceSupp";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_BWE == eParam)
                return "AudioEnableBWE";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_CALL_NOISE_SUPP == eParam)
                return "AudioEnableCallNoiseSupp";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CALL_NOISE_SUPP_MODE == eParam)
                return "AudioCallNoiseSuppMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_CONF_NOISE_SUPP == eParam)
                return "AudioEnableConfNoiseSupp";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CONF_NOISE_SUPP_MODE == eParam)
                return "AudioConfNoiseSuppMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_CALL_ECHO_CONTROL == eParam)
                return "AudioEnableCallEchoControl";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CALL_ECHO_CONTROL_MODE == eParam)
                return "AudioCallEchoControlMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CALL_AES_MODE == eParam)
                return "AudioCallAESMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CALL_AES_ATTENUATION == eParam)
                return "AudioCallAESAttenuation";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_CONF_ECHO_CONTROL == eParam)
                return "AudioEnableConfEchoControl";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CONF_ECHO_CONTROL_MODE == eParam)
                return "AudioConfEchoControlMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CONF_AES_MODE == eParam)
                return "AudioConfAESMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CONF_AES_ATTENUATION == eParam)
                return "AudioConfAESAttenuation";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_RX_NOISE_SUPP == eParam)
                return "AudioEnableRxNoiseSupp";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_RX_NOISE_SUPP_MODE == eParam)
                return "AudioRxNoiseSuppMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_ENABLE_RX_AGC == eParam)
                return "AudioEnableRxAGC";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_RX_AGC_MODE == eParam)
                return "AudioRxAGCMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_RX_AGC_TARGET_LEVELD_B_OV == eParam)
                return "AudioRxAGCTargetLeveldBOv";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_RX_AGC_DIGITAL_COMP_GAIN_DB == eParam)
                return "AudioRxAGCDigitalCompGainDB";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_RX_AGC_ENABLE_LIMITER == eParam)
                return "AudioRxAGCEnableLimiter";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_LIBRARY_VERSION == eParam)
                return "AudioLibraryVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_CPU_USAGE_LIMIT_LOCAL_CONF == eParam)
                return "CPUUsageLimitLocalConf";
            else if (SparkConfig.etConfigParameter.eCONFIG_CPU_USAGE_LIMIT_BASIC_CALL == eParam)
                return "CPUUsageLimitBasicCall";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_COMFORT_NOISE == eParam)
                return "EnableComfortNoise";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_LOG_LEVEL == eParam)
                return "AudioLogLevel";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_CATEGORY_LIST == eParam)
                return "AudioCategoryList";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_DEVICE_LIST == eParam)
                return "AudioDeviceList";
            else if (SparkConfig.etConfigParameter.eCONFIG_ALLOW_MIC_BOOST == eParam)
                return "AllowMicBoost";
            else if (SparkConfig.etConfigParameter.eCONFIG_RINGING_DEVICE_AUTO_SELECT == eParam)
                return "RingingDeviceAutoSelect";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEVICE_POWER_MONITOR_RATE == eParam)
                return "DevicePowerMonitorRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_AUDIO_DEVICE_POLLING == eParam)
                return "EnableAudioDevicePolling";
            else if (SparkConfig.etConfigParameter.eCONFIG_DEVICE_POLLING_RATE == eParam)
                return "DevicePollingRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_AUDIO_MUTE_DETECTION == eParam)
                return "EnableAudioMuteDetection";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDIO_MUTE_POLLING_RATE == eParam)
                return "AudioMutePollingRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_MIN_PLAYOUT_DELAY == eParam)
                return "MinPlayoutDelay";
            else if (SparkConfig.etConfigParameter.eCONFIG_PREFERRED_AUDIO_LAYER == eParam)
                return "PreferredAudioLayer";
            else if (SparkConfig.etConfigParameter.eCONFIG_LOGIN_MODE == eParam)
                return "LoginMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_TELECOMMUTE_NUMBER == eParam)
                return "TelecommuteNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_REMOTE_SC_USER_ID == eParam)
                return "RemoteSCUserID";
            else if (SparkConfig.etConfigParameter.eCONFIG_LANGUAGE_FONT == eParam)
                return "LanguageFont";
            else if (SparkConfig.etConfigParameter.eCONFIG_FONT_SCRIPT_VALUE == eParam)
                return "FontScriptValue";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_MAX_CITY_CODE_DIGITS == eParam)
                return "DialPlanMaxCityCodeDigits";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_MIN_PHONE_NUMBER_DIGITS == eParam)
                return "DialPlanMinPhoneNumberDigits";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_MAX_PHONE_NUMBER_DIGITS == eParam)
                return "DialPlanMaxPhoneNumberDigits";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_AREA_CODE == eParam)
                return "DialPlanAreaCode";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_NATIONAL_PHONE_NUMB_LENGTH_LIST == eParam)
                return "DialPlanNationalPhoneNumbLengthList";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_LOCAL_CALL_PREFIX == eParam)
                return "DialPlanLocalCallPrefix";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_EXTENSION_LENGTH_LIST == eParam)
                return "DialPlanExtensionLengthList";
            else if (SparkConfig.etConfigParameter.eCONFIG_DIAL_PLAN_PBX_PREFIX == eParam)
                return "DialPlanPBXPrefix";
            else if (SparkConfig.etConfigParameter.eCONFIG_MAX_C2_D_DIALABLE_LENGTH == eParam)
                return "MaxC2DDialableLength";
            else if (SparkConfig.etConfigParameter.eCONFIG_MIN_C2_D_DIALABLE_LENGTH == eParam)
                return "MinC2DDialableLength";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFIRM_DIAL_STRING_ENABLED == eParam)
                return "ConfirmDialStringEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_SESSION_MAX_BIT_RATE == eParam)
                return "SessionMaxBitRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_SESSION_MAX_BIT_RATE == eParam)
                return "UserSessionMaxBitRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_MEDIA_MAX_BIT_RATE_AUDIO == eParam)
                return "MediaMaxBitRateAudio";
            else if (SparkConfig.etConfigParameter.eCONFIG_MEDIA_MAX_BIT_RATE_VIDEO == eParam)
                return "MediaMaxBitRateVideo";
            else if (SparkConfig.etConfigParameter.eCONFIG_BLOCK_EMERGENCY_CALL == eParam)
                return "BlockEmergencyCall";
            else if (SparkConfig.etConfigParameter.eCONFIG_USE_OWN_EXT_FOR_EMERGENCY_CALL == eParam)
                return "UseOwnExtForEmergencyCall";
            else if (SparkConfig.etConfigParameter.eCONFIG_EMERGENCY_PHONE_NUMBER == eParam)
                return "EmergencyPhoneNumber";
            else if (SparkConfig.etConfigParameter.eCONFIG_PPM_EMERGENCY_NUMBERS == eParam)
                return "PPMEmergencyNumbers";
            else if (SparkConfig.etConfigParameter.eCONFIG_NETWORK_REGION == eParam)
                return "NetworkRegion";
            else if (SparkConfig.etConfigParameter.eCONFIG_ALTERNATE_GK_ADDRESS_LIST == eParam)
                return "AlternateGKAddressList";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H323_PROTOCOL_LOG == eParam)
                return "EnableH323ProtocolLog";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_DIAL_COMPLETE_TIMEOUT == eParam)
                return "H323DialCompleteTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_CALL_END_WAIT_TIMEOUT == eParam)
                return "H323CallEndWaitTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_NEW_CALL_WAIT_TIMEOUT == eParam)
                return "H323NewCallWaitTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_HOLD_CALL_WAIT_TIMEOUT == eParam)
                return "H323HoldCallWaitTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_ACTIVATE_CALL_WAIT_TIMEOUT == eParam)
                return "H323ActivateCallWaitTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_CONF_MERGE_WAIT_TIMEOUT == eParam)
                return "H323ConfMergeWaitTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_H323_COMPLETE_TRANSFER_TIMEOUT == eParam)
                return "H323CompleteTransferTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_OVERRIDE_LOCAL_IP_ADDRESS == eParam)
                return "OverrideLocalIPAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_SIGNAL_CHANNEL_ENCRYPTION == eParam)
                return "EnableSignalChannelEncryption";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_ONE_X_PORTAL == eParam)
                return "EnableOneXPortal";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_ONE_X_PORTAL == eParam)
                return "UserEnableOneXPortal";
            else if (SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_USER_NAME == eParam)
                return "OneXPortalUserName";
            else if (SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_PASSWORD == eParam)
                return "OneXPortalPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_LANGUAGE == eParam)
                return "OneXPortalLanguage";
            else if (SparkConfig.etConfigParameter.eCONFIG_ONE_X_PORTAL_URL == eParam)
                return "OneXPortalURL";
            else if (SparkConfig.etConfigParameter.eCONFIG_PERIODIC_PRESENCE_PUBLISH_TIMEOUT == eParam)
                return "PeriodicPresencePublishTimeout";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_INTEFACE == eParam)
                return "UserOverrideInteface";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORTS == eParam)
                return "UserOverridePorts";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_LOW == eParam)
                return "UserOverridePortLow";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_OVERRIDE_PORT_RANGE == eParam)
                return "UserOverridePortRange";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_QOS == eParam)
                return "VideoEnableQOS";
            else if (SparkConfig.etConfigParameter.eCONFIG_LAYER2_PRIORITY_FOR_VIDEO == eParam)
                return "Layer2PriorityForVideo";
            else if (SparkConfig.etConfigParameter.eCONFIG_DSCP_FOR_VIDEO == eParam)
                return "DscpForVideo";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_LOW == eParam)
                return "VideoRtpPortLow";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_RTP_PORT_RANGE == eParam)
                return "VideoRtpPortRange";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DYNAMIC_BW == eParam)
                return "VideoEnableDynamicBW";
            else if (SparkConfig.etConfigParameter.eCONFIG_CAL_L__CONTRO_L_802__PRIORITY == eParam)
                return "CALL_CONTROL_802_PRIORITY";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDI_O_802__PRIORITY == eParam)
                return "AUDIO_802_PRIORITY";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDE_O_802__PRIORITY == eParam)
                return "VIDEO_802_PRIORITY";
            else if (SparkConfig.etConfigParameter.eCONFIG_CAL_L__CONTRO_L__PHB == eParam)
                return "CALL_CONTROL_PHB";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUDI_O__PHB == eParam)
                return "AUDIO_PHB";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDE_O__PHB == eParam)
                return "VIDEO_PHB";
            else if (SparkConfig.etConfigParameter.eCONFIG_VLA_N__NUMBER == eParam)
                return "VLAN_NUMBER";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_REMOTE_MID_CALL_START_AUTO_TX == eParam)
                return "VideoRemoteMidCallStartAutoTx";
            else if (SparkConfig.etConfigParameter.eCONFIG_CPU_AUDIT_TIME_EXCEED_THRESHOLD == eParam)
                return "CPUAuditTimeExceedThreshold";
            else if (SparkConfig.etConfigParameter.eCONFIG_CPU_AUDIT_TIME_BELOW_THRESHOLD == eParam)
                return "CPUAuditTimeBelowThreshold";
            else if (SparkConfig.etConfigParameter.eCONFIG_1ST_THRESHOLD_PROCESS == eParam)
                return "1stThresholdProcess";
            else if (SparkConfig.etConfigParameter.eCONFIG_1ST_THRESHOLD_OVERALL == eParam)
                return "1stThresholdOverall";
            else if (SparkConfig.etConfigParameter.eCONFIG_2ND_THRESHOLD_PROCESS == eParam)
                return "2ndThresholdProcess";
            else if (SparkConfig.etConfigParameter.eCONFIG_2ND_THRESHOLD_OVERALL == eParam)
                return "2ndThresholdOverall";
            else if (SparkConfig.etConfigParameter.eCONFIG_BELOW_THRESHOLD_PROCESS == eParam)
                return "BelowThresholdProcess";
            else if (SparkConfig.etConfigParameter.eCONFIG_BELOW_THRESHOLD_OVERALL == eParam)
                return "BelowThresholdOverall";
            else if (SparkConfig.etConfigParameter.eCONFIG_EXCEED_TRIGGER_PERCENTAGE == eParam)
                return "ExceedTriggerPercentage";
            else if (SparkConfig.etConfigParameter.eCONFIG_BELOW_TRIGGER_PERCENTAGE == eParam)
                return "BelowTriggerPercentage";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_IE == eParam)
                return "EnableWebDialIE";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_IE == eParam)
                return "UserEnableWebDialIE";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_WEB_DIAL_FIREFOX == eParam)
                return "EnableWebDialFirefox";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_WEB_DIAL_FIREFOX == eParam)
                return "UserEnableWebDialFirefox";
            else if (SparkConfig.etConfigParameter.eCONFIG_C2_D_ENABLED == eParam)
                return "C2DEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_MICROSOFT_OUTLOOK_CONTACTS == eParam)
                return "MicrosoftOutlookContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_LOTUS_NOTES_CONTACTS == eParam)
                return "LotusNotesContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_GALDEVIA_SEARCH_DIRECTORY == eParam)
                return "GaldeviaSearchDirectory";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_GALDEVIA_ENVIRONMENT_OPERATIONS == eParam)
                return "EnableGaldeviaEnvironmentOperations";
            else if (SparkConfig.etConfigParameter.eCONFIG_CUSTOM_FIELD_FOR_LDAP == eParam)
                return "CustomFieldForLdap";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_OUTLOOK == eParam)
                return "EnableOutlook";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_ENABLE_OUTLOOK_INTEGRATOR == eParam)
                return "UserEnableOutlookIntegrator";
            else if (SparkConfig.etConfigParameter.eCONFIG_PPM_CONTACTS == eParam)
                return "PPMContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_CES_CONTACTS == eParam)
                return "CESContacts";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONFERENCE_TRANSFER_ON_PRIMARY_APPEARANCE == eParam)
                return "ConferenceTransferOnPrimaryAppearance";
            else if (SparkConfig.etConfigParameter.eCONFIG_AUTO_SELECT_ANY_IDLE_APPEARANCE == eParam)
                return "AutoSelectAnyIdleAppearance";
            else if (SparkConfig.etConfigParameter.eCONFIG_FAVORITES_LIMIT == eParam)
                return "FavoritesLimit";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONTACT_SEARCH_LIMIT == eParam)
                return "ContactSearchLimit";
            else if (SparkConfig.etConfigParameter.eCONFIG_CONTACT_SEARCH_CACHE == eParam)
                return "ContactSearchCache";
            else if (SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_SERVER_ADDRESS == eParam)
                return "InstantMsgServerAddress";
            else if (SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_DOMAIN == eParam)
                return "InstantMsgDomain";
            else if (SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_USER_NAME == eParam)
                return "InstantMsgUserName";
            else if (SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_PASSWORD == eParam)
                return "InstantMsgPassword";
            else if (SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_ENABLED == eParam)
                return "InstantMsgEnabled";
            else if (SparkConfig.etConfigParameter.eCONFIG_INSTANT_MSG_AUTO_DISCOVER == eParam)
                return "InstantMsgAutoDiscover";
            else if (SparkConfig.etConfigParameter.eCONFIG_USER_AGENT_PREFIX == eParam)
                return "UserAgentPrefix";
            else if (SparkConfig.etConfigParameter.eCONFIG_OBTAIN_CONTACTS_FROM_IPO == eParam)
                return "ObtainContactsFromIPO";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_POWER_FREQUENCY == eParam)
                return "VideoPowerFrequency";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264 == eParam)
                return "EnableH264";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H2631998 == eParam)
                return "EnableH2631998";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H263 == eParam)
                return "EnableH263";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H261 == eParam)
                return "EnableH261";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264_SVC == eParam)
                return "EnableH264SVC";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_H264_TSVC == eParam)
                return "EnableH264TSVC";
            else if (SparkConfig.etConfigParameter.eCONFIG_FORCE_LOCAL_PAYLOAD == eParam)
                return "ForceLocalPayload";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_MAX_FRAME_RATE == eParam)
                return "VideoMaxFrameRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ADAPTOR_LOG_LEVEL == eParam)
                return "VideoAdaptorLogLevel";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ADAPTOR_LOG_SELECTED_CATEGORIES == eParam)
                return "VideoAdaptorLogSelectedCategories";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_CPU_OVERRIDE == eParam)
                return "VideoCPUOverride";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_CODEC_ORDER == eParam)
                return "VideoCodecOrder";
            else if (SparkConfig.etConfigParameter.eCONFIG_ENABLE_BANDWIDTH_LIMITATION_FEATURE == eParam)
                return "EnableBandwidthLimitationFeature";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_MIN_BIT_RATE == eParam)
                return "VideoMinBitRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_MAX_BIT_RATE == eParam)
                return "VideoMaxBitRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE == eParam)
                return "VideoH264Profile";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PROFILE_IOP == eParam)
                return "VideoH264ProfileIOP";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_LEVEL == eParam)
                return "VideoH264Level";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PAYLOAD == eParam)
                return "VideoH264Payload";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_CUSTOM_MAX_MBPS == eParam)
                return "VideoH264CustomMaxMBPS";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_CUSTOM_MAX_FS == eParam)
                return "VideoH264CustomMaxFS";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_CUSTOM_MAX_DPB == eParam)
                return "VideoH264CustomMaxDPB";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_CUSTOM_MAX_BR == eParam)
                return "VideoH264CustomMaxBR";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_CUSTOM_MAX_CPB == eParam)
                return "VideoH264CustomMaxCPB";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_FORCE_RESOLUTION == eParam)
                return "VideoH264ForceResolution";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_PACKETIZATION_MODE == eParam)
                return "VideoH264PacketizationMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_PAYLOAD == eParam)
                return "VideoH263Payload";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_MAX_BIT_RATE == eParam)
                return "VideoH263MaxBitRate";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_SQCIFMPI == eParam)
                return "VideoH263SQCIFMPI";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_QCIFMPI == eParam)
                return "VideoH263QCIFMPI";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CIFMPI == eParam)
                return "VideoH263CIFMPI";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CI_F4_MPI == eParam)
                return "VideoH263CIF4MPI";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CUSTOM_MPI == eParam)
                return "VideoH263CustomMPI";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CUSTOM_MAX_X == eParam)
                return "VideoH263CustomMaxX";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CUSTOM_MAX_Y == eParam)
                return "VideoH263CustomMaxY";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_ANNEX_F == eParam)
                return "VideoH263AnnexF";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_ANNEX_I == eParam)
                return "VideoH263AnnexI";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_ANNEX_T == eParam)
                return "VideoH263AnnexT";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_ANNEX_J == eParam)
                return "VideoH263AnnexJ";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_RTPRFC == eParam)
                return "VideoH263RTPRFC";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CUSTOM_MAX_BR == eParam)
                return "VideoH263CustomMaxBR";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H263_CUSTOM_MAX_CPB == eParam)
                return "VideoH263CustomMaxCPB";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_LOCATION == eParam)
                return "VideoPIPLocation";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_WINDOW_SIZE == eParam)
                return "VideoPIPWindowSize";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_MOBILITY == eParam)
                return "VideoPIPMobility";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PIP_VISIBILITY == eParam)
                return "VideoPIPVisibility";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_AUTO_FULL_SCREEN == eParam)
                return "VideoAutoFullScreen";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PREFERRED_CAMERA == eParam)
                return "VideoPreferredCamera";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FLICKER_REDUCTION == eParam)
                return "VideoEnableFlickerReduction";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_DENOISING == eParam)
                return "VideoEnableDenoising";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_FRAME_UP_SCALE == eParam)
                return "VideoEnableFrameUpScale";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_ENABLE_INTERPOLATE_SCALING == eParam)
                return "VideoEnableInterpolateScaling";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_CAMERA_MINIMUM_FRAMERATE == eParam)
                return "VideoCameraMinimumFramerate";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_PERFORMANCE_MODE == eParam)
                return "VideoPerformanceMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_CPU_PRIORITY == eParam)
                return "VideoCPUPriority";
            else if (SparkConfig.etConfigParameter.eCONFIG_H2631998_DYNAMIC_PAYLOAD == eParam)
                return "H2631998DynamicPayload";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_LIBRARY_VERSION == eParam)
                return "VideoLibraryVersion";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE == eParam)
                return "VideoH264SVCProfile";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PROFILE_IOP == eParam)
                return "VideoH264SVCProfileIOP";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_LEVEL == eParam)
                return "VideoH264SVCLevel";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PACKETIZATION_MODE == eParam)
                return "VideoH264SVCPacketizationMode";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_FORMATS_AND_LAYERS == eParam)
                return "VideoH264SVCFormatsAndLayers";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PAYLOAD_LOW == eParam)
                return "VideoH264SVCPayloadLow";
            else if (SparkConfig.etConfigParameter.eCONFIG_VIDEO_H264_SVC_PAYLOAD_RANGE == eParam)
                return "VideoH264SVCPayloadRange";
            else
                return null;
        }
        #endregion
    }
