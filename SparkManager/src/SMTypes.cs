using System.Linq;

namespace SparkManager
{
    /// <summary>
    /// Video calls take a rate from Minimum to Maximum, and audio calls use MaxAudio; a value such
    /// as 96 fits neither rule.
    /// </summary>
    public  enum SessionBitRate //valid rates are from 128 to 1920 for video and 64 for audio calls
    {
        MaxAudio = 64,

        Minimum = 128,

        Maximum = 1920
    }

    /// <summary>
    /// Undefined is zero, so a default field holds it; the application must not set it, and code
    /// should treat it as not yet chosen.
    /// </summary>
    public enum VideoCPUPriority
    {
        /// <summary>
        /// Undefined
        /// <remarks>Initial value for internal use. Not valid to set by application.</remarks>
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Favor Others CPU priority setting
        /// </summary>
        FavorOthers = 1,
        /// <summary>
        /// Balanced CPU priority setting
        /// </summary>
        Balanced = 2,
        ///<summary>
        /// Favor Video CPU priority setting
        ///</summary>
        FavorVideo = 3
    };

    public enum VideoPerformanceMode
    {
        /// <summary>
        /// Undefined
        /// <remarks>Initial value for internal use. Not valid to set by application.</remarks>
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// Sharpness performance mode setting
        /// </summary>
        Sharpness = 1,
        /// <summary>
        /// Motion performance mode setting
        /// </summary>
        Motion = 2
    };

    /// <summary>
    /// The first member is spelled Freg50Hz; the name is used as written, and renaming it would
    /// break callers that refer to it by name.
    /// </summary>
    public enum VideoPowerFreq
    {
        /// <summary>
        /// Undefined
        /// <remarks>Initial value for internal use. Not valid to set by application.</remarks>
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// 50Hz power frequency setting
        /// </summary>
        Freg50Hz = 1,
        /// <summary>
        /// 60Hz power frequency setting
        /// </summary>
        Freq60Hz = 2
    };

    public enum eLoginMode
    {
        eROAD_WARRIOR = 1,   ///< Choose to login in Road Warrior mode
        eSHARED_CONTROL = 2, ///< Choose to login in Shared Control mode
        eTELECOMMUTER = 3    ///< Choose to login in Telecommuter mode
    };

    public enum etAlert
    {
        eALERT_INTERNAL = 0,
        eALERT_EXTERNAL = 1,
        eALERT_TRANSFER = 2,
        eALERT_PRIORITY = 3,
        eALERT_COVERAGE = 4,
        eALERT_INTERCOM = 5,
        eALERT_ATTENDANT = 6,
        eALERT_MANUAL = 7,
        eALERT_NO_ALERT = 8,
        eALERT_INCOMING_IM = 9,
        eALERT_CONTACT_ONLINE = 10,
        eALERT_CONTACT_OFFLINE = 11,
        eALERT_AUTO_CALLBACK = 12,
        /// <summary>
        /// eALERT_MAX is the count of alert kinds, not an alert; keep it last and one above the
        /// highest real value when adding members.
        /// </summary>
        eALERT_MAX = 13
    };


    /// <summary>
    /// Members after the first are numbered implicitly from 1, and eNUM_ALERT_TYPES equals the
    /// count of real types, 4, so inserting a member shifts every later value.
    /// </summary>
    public enum etAlertTypes
    {
        eALERT_WHEN_NONE = 0,
        eALERT_WHEN_INCOMING_MESSAGE,
        eALERT_WHEN_CONTACT_ON_LINE,
        eALERT_WHEN_CONTACT_OFF_LINE,
        eALERT_WHEN_INCOMING_CALL,
        eNUM_ALERT_TYPES
    };

    /// <summary>
    /// No values are set, so eALERT_NONE is 0 and eALERT_BOTH is 3; reordering changes stored
    /// values.
    /// </summary>
    public enum etCallPickupAlertTypes
    {
        /// <summary>
        /// No Call Pickup Alert
        /// </summary>
        eALERT_NONE,

        /// <summary>
        /// Audible only Call Pickup Alert
        /// </summary>
        eALERT_AUDIBLE,

        /// <summary>
        /// Visual only Call Pickup Alert
        /// </summary>
        eALERT_VISUAL,

        /// <summary>
        /// Both Audible and Visual Call Pickup Alert
        /// </summary>
        eALERT_BOTH
    };

    public enum etConferenceTypes 
    {
        eCT_UNKNOWN = 0,      ///< Unknown conference type 
        eCT_LOCAL,            ///< Local conference
        eCT_OUTGOING_SERVER_BASED, ///< Server based outgoing 
        eCT_INCOMING_SERVER_BASED  ///< Server based incoming 
    };


    public enum etMessageWaitingStatus
    {
        eMWI_UNKNOWN = 0,    ///< Unknown message waiting state
        eMWI_ON,             ///< Message Waiting On
        eMWI_OFF             ///< Message Waiting Off
    };

    public enum etNetworkBandwidth 
    {
        /// <summary>
        /// Numbering starts at 1, so zero is not a valid bandwidth and a default-initialised field
        /// holds no named member.
        /// </summary>
        eNB_LOW_SPEED_PHONE_MODEM = 1,  ///< Low Speed Modem Network Bandwidth 
        eNB_HIGH_SPEED_PHONE_MODEM,     ///< High Speed Modem Network Bandwidth 
        eNB_CABLE_DSL_MODEM,            ///< Cable/Digital Subscription Line Modem Network Bandwidth 
        eNB_LAN                         ///< Local Area Network Bandwidth 
    };

    public enum etProxyEnvironment
    {
        eNON_AST=0,                 ///< Third-party proxy
        eGALDEVIA_SES,                 ///< Engagement Server
        eGALDEVIA_ASM                  ///< Multimedia Server
    };

    public enum etRegistrationState 
    {
        eRS_UNREGISTERED = 0,     ///< UnRegister State
        eRS_CONNECTING,		      ///< Connecting from network
        eRS_CONNECTED,            ///< Connected to network		
        eRS_UNREGISTERING,        ///< Un registering from PPM	
        eRS_REGISTERING,          ///< Registering with PPM
        eRS_REGISTERED_ACTIVE,    ///< Registered Active
        eRS_REGISTERED_INACTIVE   ///< Registered not Active   

    };

    public enum etSessionMediaType
    {
        eSMT_UNSPECIFIED = 0,     ///< unspecified
        eSMT_AUDIO_ONLY,          ///< audio only
        eSMT_AUDIO_VIDEO          ///< audio and video
    };

    /// <summary>
    /// States after eSS_INACTIVE take implicit values in declaration order; new states should go at
    /// the end so that existing numeric values stay stable.
    /// </summary>
    public enum etSessionState
    {
         eSS_INACTIVE = 0,                      ///< Inactive state
         eSS_LINE_RESERVING,                    ///< Line reserving state one step process
         eSS_LINE_RESERVING_DIALSTRING_COMPLETE,///< Line reserving state after determining dialing string complete
         eSS_LINE_RESERVING_URI_DIALING,        ///< Line reserving state not know dial string well in URI dialing
         eSS_LINE_RESERVED,                     ///< Line reserved state
         eSS_STARTING,                          ///< Starting State
         eSS_JOINING,                           ///< Joining State
         eSS_RINGING,                           ///< Outgoing Call state - waiting for far-end acknowledgement of call setup 
         eSS_INCOMING_RINGING,                  ///< Incoming Call - waiting for the application to either accept or reject the call
         eSS_ACTIVE,                            ///< Active State- talking state
         eSS_HOLDING,                           ///< Holding state
         eSS_HOLDING_WHILE_TRANSFERING,         ///< Holding while transferring 
         eSS_HELD,                              ///< Held State
         eSS_UNHOLDING,			                ///< Unholding state
         eSS_NEGOTIATING,                       ///< Negotiating state
         eSS_GLARE_REQUEST_PENDING,             ///< Offer collision - Glare Request Active
         eSS_ENDING,                            ///< Ending state
         eSS_TRANSFERRING,                      ///< Transferring state
         eSS_FAILED,                            ///< Failed state due to some reason
         eSS_TRANSFERRED_TO_WHILE_RINGING,      ///< Request call transfer while ringing 
         eSS_CONF_URI_SETUP,                    ///< Sub call in conference call URI setup
         eSS_CONF_SESSION_SETUP,                ///< Sub call in conference call session setup 
         eSS_CONF_EVENT_SETUP                   ///< Sub call in conference event setup
    };

    public enum etSessionType
    {
        /// <summary>
        /// The unknown type is -1 so that zero stays the incoming call session; the values are
        /// explicit and should not be changed.
        /// </summary>
        eST_UNKNOWN_SESSION_TYPE=-1,  ///< unknown
        eST_INCOMING_CALL_SESSION=0,  ///< incoming call session
        eST_OUTGOING_CALL_SESSION=1,  ///< outgoing call session
        eST_INCOMING_CALL_MISSED=2,   ///< incoming call missed
        eST_INCOMING_IM_SESSION=3,    ///< incoming IM session
        eST_OUTGOING_IM_SESSION=4,    ///< outgoing IM session
    };

    public enum etSignalProtocol
    {
        eSIP=0,     ///< SIP Signaling protocol
        eH323=1     ///< H323 Signaling protocol
    };

    public enum etSignalingManagerState
    {
        eSM_STATE_IDLE = 0,             ///< IDLE State
        eSM_STATE_TRYING,               ///< TRYING State  
        eSM_STATE_ESTABLISHED,          ///< ESTABLISHED State
        eSM_STATE_DEACTIVATING,         ///< DEACTIVATING State
        eSM_STATE_ACTIVATING,           ///< ACTIVATING State
        eSM_STATE_ACTIVE,               ///< ACTIVE State 
        /// <summary>
        /// eSM_STATE_MAX is a count sentinel equal to 6, not a real state.
        /// </summary>
        eSM_STATE_MAX
    };

    public enum etSparkManagerLogCat
    {
        MESSAGE = 0,    ///<Message category
        GENERAL         ///< General category
    };

    /// <summary>
    /// No member is set to a value, so the default value 0 is eSUBSCRIPTION_ACTIVE, not an inactive
    /// or unknown state.
    /// </summary>
    public enum etSubscriptionState
    {
        eSUBSCRIPTION_ACTIVE,                  ///< Subscribe State is Active
        eSUBSCRIPTION_PENDING,                 ///< Subscribe State is Pending
        eSUBSCRIPTION_TERMINATED,              ///< Subscribe State is Terminated
        eSUBSCRIPTION_TERMINATED_ERROR,        ///< Subscribe State is Terminated with error
        eSUBSCRIPTION_ACTIVATION_ERROR         ///< Subscribe State is not activated
    };

    public enum etTransferType
    {
        eTT_UNKNOWN = 0,///<     Unknown transfer type
        eTT_ATTENDED,    ///<   Attended transfer type
        eTT_UNATTENDED,  ///<   Unattended transfer type
        /// <summary>
        /// eTT_MAX is a count sentinel equal to 3, not a transfer type.
        /// </summary>
        eTT_MAX        ///<     Max transfer type
    };

    public enum etTransportType
    {
        /// <summary>
        /// Undefined is -1 so that UDP can keep 0; the default value of a field of this type is
        /// therefore UDP, not undefined.
        /// </summary>
        eTRANSPORT_UNDEFINED = -1,       ///<undefined -DO NOT USE!!
        eTRANSPORT_UDP = 0,            ///<UDP
        eTRANSPORT_TCP = 1,            ///<TCP
        eTRANSPORT_TLS = 2,            ///<TLS
        eTRANSPORT_AUTO = 3            ///<Auto detection
    };
}
