using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace SparkManager
{
/// <summary>
/// Defines AST feature names according to 1HRK-100302 methods. 
/// </summary>
internal static class ASTFeatureDefinitions
{

    public const string AST_AUTO_CALLBACK = "auto-callback";
    public const string AST_PRORITY_CALL = "priority-call";
    public const string AST_WHISPER_PAGE = "whisper-page";
    public const string AST_CALL_PARK = "call-park";
    public const string AST_CALL_UNPARK = "call-unpark";
    public const string AST_CALL_PICKUP = "call-pickup";
    public const string AST_GROUP_CALL_PICKUP = "group-call-pickup";
    public const string AST_CALL_PICKUP_EXTENDED = "call-pickup-extended";
    public const string AST_CALL_PICKUP_DIRECTED = "call-pickup-directed";
    public const string AST_CALLING_PARTY_BLOCK = "calling-party-block";
    public const string AST_CALLING_PARTY_UNBLOCK = "calling-party-unblock";
    /// <summary>
    /// Some values are short forms that differ from the constant names; "mct" and "sac" must be
    /// sent exactly as written.
    /// </summary>
    public const string AST_MCT_ACTIVATE = "mct";
    public const string AST_MCT_CANCEL = "mct-cancel";
    public const string AST_ONE_TOUCH_RECORDING = "one-touch-recording";
    public const string AST_TRANSFER_TO_VOICEMAIL= "transfer-to-voicemail";
    public const string AST_CALL_FORWARD_ALL = "call-forwarding-all";
    public const string AST_CALL_FORWARD_BUSY_NO_ANSWER = "call-forwarding-busy-no-answer";
    public const string AST_SEND_ALL_CALLS = "sac";
    /// <summary>
    /// The constant name and its value differ; use the value "off-pbx" when matching feature names
    /// from the wire.
    /// </summary>
    public const string AST_EC500 = "off-pbx";
    public const string AST_EXTEND_CALL = "extend-call";
    public const string AST_BUSY_INDICATOR = "busy-indicator";
    public const string AST_TRANSFER_RECALL = "transfer-recall";
    public const string AST_HOLD_RECALL = "hold-recall";
    public const string AST_AUTODIAL = "autodial";    
    public const string ISFOCUS = "isfocus";

    //The following are IP_ONL specific
    public const string AST_AUTO_INTERCOM = "auto-intercom";
    public const string AST_DIAL_INTERCOM = "dial-intercom";
    public const string AST_EXCLUSION = "exclusion";
    /// <summary>
    /// The value is spelled "aut-msg-wt", not "auto"; matching depends on this exact string.
    /// </summary>
    public const string AST_AUTO_MSG_WT = "aut-msg-wt";
    public const string AST_TEAM = "team";
    public const string REMOTE_USER_AGENT = "remote_user_agent";

    /* Feature status defined here 
     * 1. on, off
     * 2. alerting, pending (these are related to invocation events
     */
    public const string AST_FEATURE_ON = "on";                  //indicates that feature is active (Used by Icon and Soft-Key flaf)
    /// <summary>
    /// Feature status values are lower case, unlike the ECF "On"/"Off" values below; comparisons
    /// are case-sensitive.
    /// </summary>
    public const string AST_FEATURE_OFF = "off";                //indicates that feature is not active (Used by Icon and Soft-Key flaf)
    public const string AST_FEATURE_PENDING = "pending";        //indicate that the feature is active but awaiting network confirmation (Used by Icon)
    public const string AST_FEATURE_ALERTING = "alerting";      //network has made the feature active and can be queried for info (Used by Icon)
    public const string PARTIAL_LIST = "partial";               //Signifies that the featureList does not contain all of the feature data
    public const string FULL_LIST = "full";                     //Signifies that the featureList does have all of the feature data


    public const string AST_GALDEVIA_CM_DESTINATION = "galdevia-cm-destination";
    public const string AST_GALDEVIA_CM_EXTENSION = "galdevia-cm-extension";
    public const string AST_GALDEVIA_CM_ACTION = "galdevia-cm-action";
    public const string AST_GALDEVIA_CM_PICKUP_NUMBER = "galdevia-cm-pickup-number";
    public const string AST_GALDEVIA_CM_DIALCODE = "galdevia-cm-dial-code";

    // Enhanced Call Forwarding (ECF)
    public const string AST_ENHANCED_CALL_FORWARDING = "enhanced-call-forwarding";
    public const string AST_GALDEVIA_CM_CFALL_EXT_DEST = "galdevia-cm-cfall-external-dest";
    public const string AST_GALDEVIA_CM_CFALL_EXT_ACTION = "galdevia-cm-cfall-external-action";
    public const string AST_GALDEVIA_CM_CFALL_INT_DEST = "galdevia-cm-cfall-internal-dest";
    public const string AST_GALDEVIA_CM_CFALL_INT_ACTION = "galdevia-cm-cfall-internal-action";
    public const string AST_GALDEVIA_CM_CFBUSY_EXT_DEST = "galdevia-cm-cfbusy-external-dest";
    public const string AST_GALDEVIA_CM_CFBUSY_EXT_ACTION = "galdevia-cm-cfbusy-external-action";
    public const string AST_GALDEVIA_CM_CFBUSY_INT_DEST = "galdevia-cm-cfbusy-internal-dest";
    public const string AST_GALDEVIA_CM_CFBUSY_INT_ACTION = "galdevia-cm-cfbusy-internal-action";
    public const string AST_GALDEVIA_CM_CFNR_EXT_DEST = "galdevia-cm-cfnr-external-dest";
    public const string AST_GALDEVIA_CM_CFNR_EXT_ACTION = "galdevia-cm-cfnr-external-action";
    public const string AST_GALDEVIA_CM_CFNR_INT_DEST = "galdevia-cm-cfnr-internal-dest";
    public const string AST_GALDEVIA_CM_CFNR_INT_ACTION = "galdevia-cm-cfnr-internal-action";
            
    /// <summary>
    /// This equals the twelve cfall, cfbusy and cfnr internal/external dest and action names above;
    /// if one is added or removed, this count must change with it.
    /// </summary>
    public const int AST_GALDEVIA_ECF_TOTAL_PARAMETER = 12;
    /// <summary>
    /// ECF status strings are capitalised, unlike AST_FEATURE_ON/OFF.
    /// </summary>
    public const string AST_FEATURE_ECF_ON = "On";
    public const string AST_FEATURE_ECF_OFF = "Off";

    /// <summary>
    /// The value is the same as AST_CALL_FORWARD_ALL, but the busy and no-answer local names use a
    /// different, capitalised form.
    /// </summary>
    public const string LOCAL_CALL_FWD_ALL = "call-forwarding-all";
    public const string LOCAL_CALL_FWD_BUSY = "Call-Forward-Busy";
    public const string LOCAL_CALL_FWD_NOANSWER = "Call-Forward-No-Answer";
};
}
