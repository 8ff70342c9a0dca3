namespace SparkManager
{
    /// <summary>
    /// Values are grouped in numeric bands by subsystem (general, server registration, audio, RDM,
    /// licensing, security, web services, CCMP, IM, certificates); the numbers may be persisted or
    /// compared, so never renumber an existing member.
    /// </summary>
    public enum ReturnCode
    {
        /// <summary>
        /// Zero is the only success value in the general block, so a default-initialised ReturnCode
        /// reads as success.
        /// </summary>
        RC_SUCCESS = 0,
        RC_FAILED = 1,
        RC_IN_PROGRESS = 2,
        RC_BUSY = 3,
        RC_NOT_IMPLEMENTED = 4,
        RC_TIMEDOUT = 5,
        RC_CANCELLED = 6,
        RC_NOT_FOUND = 7,
        RC_NOT_SUPPORTED = 8,
        RC_NOT_INITIALIZED = 9,
        RC_INVALID_TYPE = 10,
        RC_INVALID_PERMISSION = 11,
        RC_INVALID_PARAMETER = 12,
        RC_PROFILE_NOT_FOUND = 13,
        RC_PROFILE_ALREADY_EXISTS = 14,
        RC_NOT_REGISTERED = 15,
        RC_REGISTERED = 16,
        RC_INVALID_STATE = 17,
        RC_SESSION_CREATION_FAILED = 18,
        RC_SESSION_NOT_FOUND = 19,
        RC_BAD_REQUEST_MESSAGE = 20,
        RC_INTERNAL_ERROR = 21,
        RC_DISCOVERY_IN_PROGRESS = 22,
        RC_DISCOVERY_START_FAILURE = 23,
        RC_INITIALIZATION_FAILURE = 24,
        RC_REGISTRATION_IN_PROGRESS = 25,
        RC_REGISTRATION_FAILURE = 26,
        RC_REGISTRATION_TIMEOUT = 27,
        RC_LOGIN_ACTIVATION_IN_PROGRESS = 28,
        RC_NULL_SIP_PROXY_SERVER_LIST = 29,
        RC_REGISTRATION_FAILURE_FOREIGN_DOMAIN = 30,
        RC_DEACTIVATION_IN_PROGRESS = 31,
        RC_ACTIVATION_IN_PROGRESS = 32,
        RC_UNREGISTRATION_START_FAILURE = 33,
        RC_UNREGISTRATION_IN_PROGRESS = 34,
        RC_REGISTRATION_SUCCESS = 35,
        RC_UNREGISTRATION_FAILURE_ACTIVE_SESSIONS = 36,
        RC_UNREGISTRATION_FAILURE = 37,
        RC_UNREGISTRATION_TIMEOUT = 38,
        RC_FAILURE_AUTHORIZATION = 39,
        RC_FAILURE_NOT_FOUND = 40,
        RC_REQUEST_NOT_ACCEPTABLE = 41,
        RC_GENERAL_FAILURE = 42,
        RC_USER_UNAVAILABLE = 43,
        RC_REQUEST_TIMEDOUT = 44,
        RC_REQUEST_CANCELLED = 45,
        RC_FORBIDDEN = 46,
        RC_REMOTE_BUSY = 47,
        RC_BAD_LINESTATE = 48,
        RC_CONTACTS_EMPTY = 49,
        RC_CONTACT_EXISTS = 50,
        RC_SESSION_TYPE_NOT_SUPPORTED = 51,
        RC_SESSION_TERMINATION_FAILED = 52,
        RC_SESSION_STATE_INVALID = 53,
        RC_NO_DELETE_LAST_PROFILE = 54,
        RC_NO_DELETE_ACTIVE_PROFILE = 55,
        RC_SERVER_LINK_FAILED = 56,
        RC_GATEWAY_ERROR = 57,
        RC_INSUFFICIENT_SPACE_ON_REMOTE = 58,
        RC_DAV_UNPROCESSABLE_ENTITY = 59,
        RC_DAV_LOCKED = 60,
        RC_DAV_METHOD_FAILURE = 61,
        RC_DAV_RESPONSE_EMPTY = 62,
        RC_DAV_PARSE_ERROR = 63,
        RC_WML_PARSE_ERROR = 64,
        RC_PRIMARY_CONTROLLER_INACTIVE = 65,
        RC_CACHE = 66,
        RC_CONTACT_CACHE_LIMIT_REACHED = 67,
        RC_CONTACT_CACHE_MULTIPLE_OPERATIONS = 68,
        RC_CONTACT_LIMIT_REACHED = 69,
        RC_CONTACT_FAVOR_LIMIT_REACHED = 70,
        RC_SESSION_INCOMPATIBLE_MEDIA_ENCRYPTION = 71,
        RC_TRANSFER_TARGET_TIMEOUT = 72,



        /// <summary>
        /// Codes from 400 to 406 are offset by one from the server reason code noted beside each,
        /// so 401 from the server maps to 400 here; keep the offset when adding codes in this
        /// block.
        /// </summary>
        RC_REGISTRATION_FAILURE_EXISTING_LOGIN = 400,       // corresponding to 401 reason code of the server response
        RC_REGISTRATION_FAILURE_ACTIVE_SESSION = 401,       // corresponding to 402 reason code of the server response 
        RC_REGISTRATION_FAILURE_NAPT_IN_EFFECT = 402,       // corresponding to 403 reason code of the server response
        RC_REGISTRATION_FAILURE_OUT_OF_SERVICE = 403,       // corresponding to 404 reason code of the server response
        RC_REGISTRATION_FAILURE_LIMIT_REACHED = 404,        // corresponding to 405 reason code of the server response
        RC_REGISTRATION_FAILURE_INCOMPATIBLE_EMERGENCY_OPTION = 405,
        /// <summary>
        /// This value breaks the offset above: 406 maps to the server's 406 rather than 407, so a
        /// blanket plus or minus one conversion would mislabel it.
        /// </summary>
        RC_REGISTRATION_FAILURE_INVALID_SETTYPE = 406,      // corresponding to 406 reason code of the server response
        RC_UNREGISTRATION_FORCE_BY_SERVER = 407,
        RC_REQUEST_TERMINATED = 408,

        RC_AUD_START_CALL_ERROR = 500,
        RC_AUD_START_CALL_NO_CODEC_ERROR = 501,
        RC_AUD_CONFERENCE_DROP_FAILED = 502,
        RC_AUD_SESSION_NOT_FOUND = 503,
        RC_AUD_START_CALL_IGNORED = 504,
        /// <summary>
        /// Several members inside failure bands still report success or progress, such as this one,
        /// RC_REGISTRATION_SUCCESS and RC_LM_LICENSE_RENEWED, so callers cannot treat every
        /// non-zero code as an error.
        /// </summary>
        RC_AUD_CALL_SUCCESS = 505,
        RC_AUD_START_CALL_NO_SOUND_CARD_AVAILABLE = 506,
        RC_AUD_START_CALL_SOUND_CARD_ERROR = 507,
        RC_AUD_CONFERENCE_ADD_FAILED = 508,
        RC_AUD_MAX_CONFERENCE_LIMIT_REACHED = 509,
        RC_AUD_TERMINATION_FAILURE = 510,
        RC_AUD_SOUND_CARD_UNAVAILABLE = 511,
        RC_AUD_NO_SOUND_CARD_AVAILABLE = 512,
        RC_AUD_LOCAL_RESOURCES_NOT_INITIALIZED = 513,
        RC_AUD_HANDSFREE_FORBIDDEN = 514,
        RC_AUD_ACQUIRING_CAPTURE_DEVICE_FAILED = 515,
        RC_CALL_HISTORY_EMPTY = 516,
        RC_PLAYBACK_MONITOR_FAILED = 517,
        RC_RECORD_MONITOR_FAILED = 518,
        RC_ALTERNATE_PLAYBACK_MONITOR_FAILED = 519,
        RC_SEARCH_DIRECTORY_NOT_FOUND = 520,
        RC_SEARCH_FAILED = 521,
        RC_SEARCH_TIMEDOUT = 522,
        RC_CONFERENCE_CREATION_FAILED = 523,
        RC_CONFERENCE_NOT_FOUND = 524,
        RC_CONFERENCE_LIMIT_REACHED = 525,
        RC_ALREADY_RUNNING = 526,
        RC_AUD_MAX_CALL_LIMIT_REACHED = 527,
        RC_AUD_RESOURCE_RESERVATION_FAILED = 528,
        RC_CONFERENCE_SERVER_RESOURCES_ALL_USED = 529,
        RC_OPTIM_INSUFFICIENT_NUMBER_OF_CALL_APPEARANCES = 530,
        RC_AUTO_HOLD_FAILED = 531,
        RC_AUTO_UNHOLD_ACTIVE = 532,
        RC_CPU_LIMIT_REACHED = 533,

        /// <summary>
        /// These two values fall in a range that no other group uses; check for overlap before
        /// extending either neighbouring block.
        /// </summary>
        RC_FLARE_NOT_ACCEPTABLE = 606,
        RC_NEGOTIATE_IS_IN_PROGRESS = 607,
        /// <summary>
        /// This value sits below the 500 block although it is declared after 607; enum values need
        /// not be ordered, but it must not collide with any code in the 400 to 533 ranges.
        /// </summary>
        RC_CONSENT_NEEDED = 470,

        RC_RDM_INVALID_RESPONSE = 5000,
        RC_RDM_INTERFACE_INIT_FAILED = 5001,
        RC_RDM_INVALID_DATA_RECEIVED = 5002,
        RC_RDM_ERROR = 5003,
        RC_RDM_INTERFACE_UNAVAILABLE = 5004,
        RC_RDM_NOT_SUPPORTED = 5005,
        RC_RDM_REQUEST_FAILURE = 5006,

        RC_R1_LICENSE_EXPIRED = 5007, //R1 License expired. Upgrade to R2 license or higher.
        RC_NOT_LICENSED = 5008, // Host is not licensed. Contact Administrator.

        RC_PROV_CM_UNKNOWN_PUBLIC_NUMBERING_ERROR = 6000,

        RC_IM_MESSAGE_TIMEDOUT = 10000,

        /// <summary>
        /// RC_UNKNOWN is 10001, directly after the IM timeout at 10000, not at the end of the
        /// numeric range.
        /// </summary>
        RC_UNKNOWN = 10001,

        /// <summary>
        /// The license manager band runs from 20000 to 20027; new license codes should continue
        /// after 20027.
        /// </summary>
        RC_LM_NO_LICENSE_ACQUIRED       = 20000,
        RC_LM_NO_LICENSE_AVAILABLE      = 20001,
        RC_LM_AUTHENTICATION_FAILED     = 20002,
        RC_LM_CONNECTION_REFUSED        = 20003,
        RC_LM_FEATURE_NOT_FOUND         = 20004,
        RC_LM_INTERNAL_ERROR            = 20005,
        RC_LM_INVALID_PARAMETER         = 20006,
        RC_LM_INVALID_REQUEST_TO_SERVER = 20007,
        RC_LM_INVALID_RESPONSE_FROM_SERVER = 20008,
        RC_LM_LICENSE_EXPIRED           = 20009,
        RC_LM_NO_LICENSES_FOUND         = 20010,
        RC_LM_NO_ROUTE_TO_HOST          = 20011,
        RC_LM_NODATA                    = 20012,
        RC_LM_NORECOVERY                = 20013,
        RC_LM_PRODUCT_NOT_FOUND         = 20014,
        RC_LM_SERVER_CONNECTION_PROBLEM = 20015,
        RC_LM_TRYAGAIN                  = 20016,
        RC_LM_UNKNOWNHOST               = 20017,
        RC_LM_INCOMPATABLE_SOFTWARE_VERSION     = 20018,
        RC_LM_TIMEOUT                           = 20019,
        RC_LM_NOT_A_LICENSE_SERVER              = 20020,
        RC_LM_MULTI_SITE_INVALID                = 20021,
        RC_LM_SERVER_RESTARTING                 = 20022,
        RC_LM_LICENSE_RENEWED                   = 20023,
        RC_LM_LICENSE_RENEWED_FAILED    = 20024,
        RC_LM_LICENSE_ACQUIRE_RETRY_SUCCESS = 20025,
        RC_LM_LICENSE_ACQUIRE_ABORTED       = 20026,
        RC_LM_LICENSE_ACQUIRE_TIMEOUT       = 20027,



        RC_SC_TLS_REQUIRED = 21000,
        RC_SC_NO_ENDPOINT_FOUND = 21001,
        RC_SC_ENDPOINT_REG_NO_TLS = 21002,
        RC_SC_MULTIPLE_CONTACTS = 21003,
        RC_SC_CONN_ERROR = 21004,

        RC_1XS_INVALID_URL = 22000,
        RC_1XS_INVALID_USERNAME_PASSWORD = 22001,
        RC_1XS_SESSION_LOGGED_OFF = 22002,
        RC_1XS_USERNAME_MISMATCH = 22003,
        RC_1XS_FAILED_INITIALIZATION = 22004,
        RC_1XS_USER_TERMINATED = 22005,
        RC_1XS_CONTACTS_SEARCH_PENDING = 22006,
        RC_1XS_COMMUNICATION_FAILURE = 22007,

        RC_TELECOMMUTER_SAME_AS_EXTN = 22008,
        RC_UPGRADE_SIGNATURE_FAILURE = 22009,


        //CCMP Return Codes
        RC_CCMP_CONFLICT = 22010,
        RC_CCMP_USER_NOT_FOUND = 22011,
        RC_CCMP_INVALID_CONF_USER_ID = 22012,
        RC_CCMP_INVALID_CONF_PASSWORD = 22013,
        RC_CCMP_CONF_PASSWORD_REQUIRED = 22014,

        RC_CCMP_AUTHENTICATION_REQUIRED = 22015,
        RC_CCMP_FORBIDDEN_DELETE_PARENT = 22016,
        RC_CCMP_FORBIDDEN_CHANGE_PROTECTED = 22017,

        RC_IM_CONN_ERROR = 22018,
        RC_IM_AUTH_RETRY = 22019,
        RC_IM_AUTH_FAILED = 22020,
        RC_IM_SESSION_FAILED = 22021,
        RC_IM_MESSAGE_DELIVERY_FAILED = 22022,

        /// <summary>
        /// The certificate codes from 22024 to 22030 distinguish why verification failed, so a
        /// caller can tell an expired certificate from one that is missing from the trust store.
        /// </summary>
        RC_SSL_CONNECT_ERROR = 22023, //connection failed or timed out, maybe due to the client certificate not being trusted, and the server just hangs up and ignores the connection.
        RC_CERT_FAIL = 22024, //one of the certs failed to verify
        RC_CERT_UNTRUSTED = 22025, //cert chain not in trusted  store (server cert not in trusted store, or intermediate CA cert is not in trusted store)
        RC_CERT_DISTRUST = 22026, //cert explicitly distrusted in trust store
        RC_CERT_EXPIRED = 22027, //cert is expired
        RC_CERT_REVOKED = 22028, //cert is revoked in CRL
        RC_CERT_MALFORMED = 22029, //cert is malformed so it could not be verified, or one of the certs is a basic constraints like CA:FALSE
        RC_CERT_PURPOSE = 22030, //cert purpose mismatch (such as a key usage for signing only and the TLS server requires encryption key usage)
        /// <summary>
        /// Codes from 30000 on are the names the client code tests that have no counterpart above;
        /// the names after them are other spellings of the codes above.
        /// </summary>
        ALREADY_DONE = 30000,
        AppCertificateRevocationCheckFail = 30001,
        CCEC_Multiple_Call_Not_Allowed = 30002,
        CM_BUILD_RESOURCES_READY = 30003,
        FAIL_OPT_LOCK = 30004,
        INVALID_CONTEXT = 30005,
        InstantMessageIdentityFailure = 30006,
        LDAP_INVALID_CREDENTIALS = 30007,
        LDAP_OPERATIONS_ERROR = 30008,
        NoMappedAddress = 30009,
        NoSearchPaths = 30010,
        RC_MessageIgnored = 30011,
        RESPONSE_IN_PROGRESS_TIMED_OUT = 30012,
        SERVICE_UNAVAILABLE = 30013,
        SPARK_RETURN_REAUTH_TOO_MANY_ATTEMPTS = 30014,
        TRANSFER_BUTTON = 30015,
        TRANSFER_BUTTON_WRONG_USER = 30016,
        protocolConnectionFailed = 30017,
        searchContinue = 30018,
        searchEnd = 30019,
        SUCCESS = RC_SUCCESS,
        Success = RC_SUCCESS,
        success = RC_SUCCESS,
        RESPONSE_SUCCESS = RC_SUCCESS,
        PASS = RC_SUCCESS,
        RC_Normal = RC_SUCCESS,
        IN_PROGRESS = RC_IN_PROGRESS,
        RESPONSE_IN_PROGRESS = RC_IN_PROGRESS,
        TIMEOUT = RC_TIMEDOUT,

    }
}
