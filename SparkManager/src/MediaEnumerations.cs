/*
 * Converts between the members of small enums and fixed text labels for media-session settings
 * such as H.264 profile, level and packetization, codec, media direction and type, encryption
 * suite, echo cancellation and device-change events. Each class wraps one nested enum named TYPE,
 * whose zero value UNDEFINED is the "not set or not recognised" result, and two static methods.
 * GetNameFromType turns a member into its label through a switch, and GetTypeFromName runs a chain
 * of whole-string comparisons to turn a label back into a member. The classes hold no fields and
 * share no state, so the methods can be called in any order. For every member a switch maps,
 * passing its label back in yields the same member again.
 */
using System;
using System.Linq;

namespace SparkManager
{
    /// <summary>
    /// Groups the H.264 profile enum with its text mapping; the class has no fields or constructor
    /// logic and exposes only static members.
    /// </summary>
    public class H264Profile
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// UNDEFINED is pinned to 0, so a default-initialised TYPE field or variable reads as
            /// undefined. The members after it take 1, 2, 3 and so on in declaration order, so
            /// BASELINE is 1 and SCALABLE_HIGH is 10. Inserting a member in the middle renumbers
            /// everything after it, which matters wherever these values are stored or cast from
            /// integers.
            /// </summary>
            UNDEFINED = 0,
            BASELINE,
            MAIN,
            EXTENDED,
            HIGH,
            HIGH10,
            HIGH42,
            HIGH44,
            CAVLC44INTRA,
            SCALABLE_BASELINE,
            SCALABLE_HIGH
        };
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Maps each named profile to a lowercase label. Any value without a case, which
            // includes UNDEFINED and integers outside 1 to 10 cast into TYPE, leaves the switch
            // and returns the empty string below. Keep each label identical to the one tested in
            // GetTypeFromName so that names produced here parse back to the same member.
            switch (eType)
            {
                case TYPE.BASELINE:
                    return ("baseline");
                case TYPE.MAIN:
                    return ("main");
                case TYPE.EXTENDED:
                    return ("extended");
                case TYPE.HIGH:
                    return ("high");
                case TYPE.HIGH10:
                    return ("high10");
                case TYPE.HIGH42:
                    return ("high42");
                case TYPE.HIGH44:
                    return ("high44");
                case TYPE.CAVLC44INTRA:
                    return ("cavlc44intra");
                case TYPE.SCALABLE_BASELINE:
                    return ("scalable_baseline");
                case TYPE.SCALABLE_HIGH:
                    return ("scalable_high");
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // String.CompareTo uses the current culture and is case-sensitive, so "High" or "
            // high" does not match and ends as UNDEFINED. A null sName makes this first CompareTo
            // call throw a NullReferenceException instead of returning UNDEFINED. Each test
            // compares the whole string, so "high" cannot be caught by the "high10" or "high42"
            // tests, and reordering the tests does not change any result.
            if (sName.CompareTo("baseline") == 0)
                return TYPE.BASELINE;
            if (sName.CompareTo("main") == 0)
                return TYPE.MAIN;
            if (sName.CompareTo("extended") == 0)
                return TYPE.EXTENDED;
            if (sName.CompareTo("high") == 0)
                return TYPE.HIGH;
            if (sName.CompareTo("high10") == 0)
                return TYPE.HIGH10;
            if (sName.CompareTo("high42") == 0)
                return TYPE.HIGH42;
            if (sName.CompareTo("high44") == 0)
                return TYPE.HIGH44;
            if (sName.CompareTo("cavlc44intra") == 0)
                return TYPE.CAVLC44INTRA;
            if (sName.CompareTo("scalable_baseline") == 0)
                return TYPE.SCALABLE_BASELINE;
            if (sName.CompareTo("scalable_high") == 0)
                return TYPE.SCALABLE_HIGH;
            // Reached for any text that matched none of the ten labels; from the return value
            // alone a caller cannot tell unrecognised text apart from a profile that was never
            // set.
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: H264Profile
    //========================================================================
    public class H264Packetization
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// Counting from UNDEFINED = 0, SINGLE_NAL_UNIT is 1, NON_INTERLEAVED is 2 and
            /// INTERLEAVED is 3.
            /// </summary>
            UNDEFINED = 0,
            SINGLE_NAL_UNIT,
            NON_INTERLEAVED,
            INTERLEAVED
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Only the three named modes get a label. UNDEFINED and any out-of-range integer cast
            // to TYPE fall through to the empty string.
            switch (eType)
            {
                case TYPE.SINGLE_NAL_UNIT:
                    return "single_nal_unit";
                case TYPE.NON_INTERLEAVED:
                    return "non_interleaved";
                case TYPE.INTERLEAVED:
                    return "interleaved";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Because each test compares the whole string, "interleaved" and "non_interleaved" are
            // not confused even though one contains the other. For example, "non_interleaved"
            // fails this first test, passes the second and returns NON_INTERLEAVED (2). As with
            // the other parsers here, the match is case-sensitive and a null argument throws.
            if (sName.CompareTo("single_nal_unit") == 0)
                return TYPE.SINGLE_NAL_UNIT;
            if (sName.CompareTo("non_interleaved") == 0)
                return TYPE.NON_INTERLEAVED;
            if (sName.CompareTo("interleaved") == 0)
                return TYPE.INTERLEAVED;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: H264Packetization
    //========================================================================
    public class H264Level
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// Levels are declared in ascending order, so their numeric values rise with the level:
            /// H264LEVEL_1_0 is 1, H264LEVEL_3_1 is 9, H264LEVEL_5_2 is 16 and H264LEVEL_MAX is 17.
            /// Any code that compares levels by number depends on new levels being inserted in
            /// order.
            /// </summary>
            UNDEFINED = 0,
            H264LEVEL_1_0,
            H264LEVEL_1_1,
            H264LEVEL_1_2,
            H264LEVEL_1_3,
            H264LEVEL_2_0,
            H264LEVEL_2_1,
            H264LEVEL_2_2,
            H264LEVEL_3_0,
            H264LEVEL_3_1,
            H264LEVEL_3_2,
            H264LEVEL_4_0,
            H264LEVEL_4_1,
            H264LEVEL_4_2,
            H264LEVEL_5_0,
            H264LEVEL_5_1,
            H264LEVEL_5_2,
            H264LEVEL_MAX
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Each label writes the level with an underscore in place of the dot, major digit
            // first, so H264LEVEL_4_1 becomes "4_1". H264LEVEL_MAX is the only label with a
            // capital letter, "Max".
            switch (eType)
            {
                case TYPE.H264LEVEL_1_0:
                    return "1_0";
                case TYPE.H264LEVEL_1_1:
                    return "1_1";
                case TYPE.H264LEVEL_1_2:
                    return "1_2";
                case TYPE.H264LEVEL_1_3:
                    return "1_3";
                case TYPE.H264LEVEL_2_0:
                    return "2_0";
                case TYPE.H264LEVEL_2_1:
                    return "2_1";
                case TYPE.H264LEVEL_2_2:
                    return "2_2";
                case TYPE.H264LEVEL_3_0:
                    return "3_0";
                case TYPE.H264LEVEL_3_1:
                    return "3_1";
                case TYPE.H264LEVEL_3_2:
                    return "3_2";
                case TYPE.H264LEVEL_4_0:
                    return "4_0";
                case TYPE.H264LEVEL_4_1:
                    return "4_1";
                case TYPE.H264LEVEL_4_2:
                    return "4_2";
                case TYPE.H264LEVEL_5_0:
                    return "5_0";
                case TYPE.H264LEVEL_5_1:
                    return "5_1";
                case TYPE.H264LEVEL_5_2:
                    return "5_2";
                case TYPE.H264LEVEL_MAX:
                    return "Max";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // The labels are matched exactly, so "4.1", "41" or "max" all return UNDEFINED. Only
            // "Max" with a capital M yields H264LEVEL_MAX (17).
            if (sName.CompareTo("1_0") == 0)
                return TYPE.H264LEVEL_1_0;
            if (sName.CompareTo("1_1") == 0)
                return TYPE.H264LEVEL_1_1;
            if (sName.CompareTo("1_2") == 0)
                return TYPE.H264LEVEL_1_2;
            if (sName.CompareTo("1_3") == 0)
                return TYPE.H264LEVEL_1_3;
            if (sName.CompareTo("2_0") == 0)
                return TYPE.H264LEVEL_2_0;
            if (sName.CompareTo("2_1") == 0)
                return TYPE.H264LEVEL_2_1;
            if (sName.CompareTo("2_2") == 0)
                return TYPE.H264LEVEL_2_2;
            if (sName.CompareTo("3_0") == 0)
                return TYPE.H264LEVEL_3_0;
            if (sName.CompareTo("3_1") == 0)
                return TYPE.H264LEVEL_3_1;
            if (sName.CompareTo("3_2") == 0)
                return TYPE.H264LEVEL_3_2;
            if (sName.CompareTo("4_0") == 0)
                return TYPE.H264LEVEL_4_0;
            if (sName.CompareTo("4_1") == 0)
                return TYPE.H264LEVEL_4_1;
            if (sName.CompareTo("4_2") == 0)
                return TYPE.H264LEVEL_4_2;
            if (sName.CompareTo("5_0") == 0)
                return TYPE.H264LEVEL_5_0;
            if (sName.CompareTo("5_1") == 0)
                return TYPE.H264LEVEL_5_1;
            if (sName.CompareTo("5_2") == 0)
                return TYPE.H264LEVEL_5_2;
            if (sName.CompareTo("Max") == 0)
                return TYPE.H264LEVEL_MAX;
            
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: H264Level
    //========================================================================
    public class MediaStates
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// IDLE is 1, ACTIVE 2, MUTED 3 and UNKNOWN 4. UNKNOWN is a real member with its own
            /// label, "unknown", and is kept apart from UNDEFINED (0), which has no label.
            /// </summary>
            UNDEFINED = 0,
            IDLE,
            ACTIVE,
            MUTED,
            UNKNOWN
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.IDLE:
                    return "idle";
                case TYPE.ACTIVE:
                    return "active";
                case TYPE.MUTED:
                    return "muted";
                case TYPE.UNKNOWN:
                    return "unknown";
                // The explicit default case only leaves the switch. The return after it handles
                // UNDEFINED and unlisted values, just as in the classes that have no default case.
                default:
                    break;
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Text "unknown" returns UNKNOWN (4), while text that matches none of the four labels
            // returns UNDEFINED (0), so the two outcomes stay distinguishable.
            if (sName.CompareTo("idle") == 0)
                return TYPE.IDLE;
            if (sName.CompareTo("active") == 0)
                return TYPE.ACTIVE;
            if (sName.CompareTo("muted") == 0)
                return TYPE.MUTED;
            if (sName.CompareTo("unknown") == 0)
                return TYPE.UNKNOWN;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: MediaStates
    //========================================================================
    public class CodecType
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// NONE (1) is a named member with the label "none", separate from UNDEFINED (0).
            /// Counting on from there, G711ALAW_64K is 3, H264 is 31 and ILBC, the last member, is
            /// 33. Adding a codec anywhere but the end shifts the values of every member after it.
            /// </summary>
            UNDEFINED = 0,
            NONE,
            NONSTD,
            G711ALAW_64K,
            G711ALAW_56K,
            G711ULAW_64K,
            G711ULAW_56K,
            G722_64K,
            G722_56K,
            G722_48K,
            G7231,
            G728,
            G729,
            G729A,
            IS11172,
            IS13818,
            G729AWSILSUPP,
            G729AB,
            G7231C,
            GSMFULLRATE,
            GSMHALFRATE,
            GSMENHANCEDFULLRATE,
            G726_32K,
            DTMF,
            G729B,
            ISAC,
            ISACSWB,
            H261,
            H263,
            H263_1998,
            H263_2000,
            H264,
            H264_SVC,
            ILBC
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Labels mix case and include spaces and a hyphen, for example "G711Alaw 64k", "H264
            // SVC" and "iSAC-SWB". Code that builds or displays them must keep the exact spelling,
            // because these same strings are what GetTypeFromName expects.
            switch (eType)
            {
                case TYPE.NONE:
                    return "none";
                case TYPE.NONSTD:
                    return "nonstd";
                case TYPE.G711ALAW_64K:
                    return "G711Alaw 64k";
                case TYPE.G711ALAW_56K:
                    return "G711Alaw 56k";
                case TYPE.G711ULAW_64K:
                    return "G711Ulaw 64k";
                case TYPE.G711ULAW_56K:
                    return "G711Ulaw 56k";
                case TYPE.G722_64K:
                    return "G722 64k";
                case TYPE.G722_56K:
                    return "G722 56k";
                case TYPE.G722_48K:
                    return "G722 48k";
                case TYPE.G7231:
                    return "G7231";
                case TYPE.G728:
                    return "G728";
                case TYPE.G729:
                    return "G729";
                case TYPE.G729A:
                    return "G729A";
                case TYPE.IS11172:
                    return "IS11172";
                case TYPE.IS13818:
                    return "IS13818";
                case TYPE.G729AWSILSUPP:
                    return "G729AWSilsupp";
                case TYPE.G729AB:
                    return "G729AB";
                case TYPE.G7231C:
                    return "G7231C";
                case TYPE.GSMFULLRATE:
                    return "GSMFullRate";
                case TYPE.GSMHALFRATE:
                    return "GSMHalfRate";
                case TYPE.GSMENHANCEDFULLRATE:
                    return "GSMEnhancedFullRate";
                case TYPE.G726_32K:
                    return "G726 32k";
                case TYPE.DTMF:
                    return "DTMF";
                case TYPE.G729B:
                    return "G729B";
                case TYPE.ISAC:
                    return "iSAC";
                case TYPE.ISACSWB:
                    return "iSAC-SWB";
                case TYPE.H261:
                    return "H261";
                case TYPE.H263:
                    return "H263";
                case TYPE.H263_1998:
                    return "H263 1998";
                case TYPE.H263_2000:
                    return "H263 2000";
                case TYPE.H264:
                    return "H264";
                case TYPE.H264_SVC:
                    return "H264 SVC";
                case TYPE.ILBC:
                    return "iLBC";
                default:
                    break;
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Related labels share prefixes, such as "G729", "G729A", "G729AB" and "G729B", or
            // "H264" and "H264 SVC". Because each test compares the whole string, "G729AB" fails
            // the "G729" and "G729A" tests and returns G729AB (17), so the order of the tests does
            // not affect the result. A trailing space or a change of case, as in "h264", falls
            // through to UNDEFINED.
            if (sName.CompareTo("none") == 0)
                return TYPE.NONE;
            if (sName.CompareTo("nonstd") == 0)
                return TYPE.NONSTD;
            if (sName.CompareTo("G711Alaw 64k") == 0)
                return TYPE.G711ALAW_64K;
            if (sName.CompareTo("G711Alaw 56k") == 0)
                return TYPE.G711ALAW_56K;
            if (sName.CompareTo("G711Ulaw 64k") == 0)
                return TYPE.G711ULAW_64K;
            if (sName.CompareTo("G711Ulaw 56k") == 0)
                return TYPE.G711ULAW_56K;
            if (sName.CompareTo("G722 64k") == 0)
                return TYPE.G722_64K;
            if (sName.CompareTo("G722 56k") == 0)
                return TYPE.G722_56K;
            if (sName.CompareTo("G722 48k") == 0)
                return TYPE.G722_48K;
            if (sName.CompareTo("G7231") == 0)
                return TYPE.G7231;
            if (sName.CompareTo("G728") == 0)
                return TYPE.G728;
            if (sName.CompareTo("G729") == 0)
                return TYPE.G729;
            if (sName.CompareTo("G729A") == 0)
                return TYPE.G729A;
            if (sName.CompareTo("IS11172") == 0)
                return TYPE.IS11172;
            if (sName.CompareTo("IS13818") == 0)
                return TYPE.IS13818;
            if (sName.CompareTo("G729AWSilsupp") == 0)
                return TYPE.G729AWSILSUPP;
            if (sName.CompareTo("G729AB") == 0)
                return TYPE.G729AB;
            if (sName.CompareTo("G7231C") == 0)
                return TYPE.G7231C;
            if (sName.CompareTo("GSMFullRate") == 0)
                return TYPE.GSMFULLRATE;
            if (sName.CompareTo("GSMHalfRate") == 0)
                return TYPE.GSMHALFRATE;
            if (sName.CompareTo("GSMEnhancedFullRate") == 0)
                return TYPE.GSMENHANCEDFULLRATE;
            if (sName.CompareTo("G726 32k") == 0)
                return TYPE.G726_32K;
            if (sName.CompareTo("DTMF") == 0)
                return TYPE.DTMF;
            if (sName.CompareTo("G729B") == 0)
                return TYPE.G729B;
            if (sName.CompareTo("iSAC") == 0)
                return TYPE.ISAC;
            if (sName.CompareTo("iSAC-SWB") == 0)
                return TYPE.ISACSWB;
            if (sName.CompareTo("H261") == 0)
                return TYPE.H261;
            if (sName.CompareTo("H263") == 0)
                return TYPE.H263;
            if (sName.CompareTo("H263 1998") == 0)
                return TYPE.H263_1998;
            if (sName.CompareTo("H263 2000") == 0)
                return TYPE.H263_2000;
            if (sName.CompareTo("H264") == 0)
                return TYPE.H264;
            if (sName.CompareTo("H264 SVC") == 0)
                return TYPE.H264_SVC;
            if (sName.CompareTo("iLBC") == 0)
                return TYPE.ILBC;

            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: CodecType
    //========================================================================
    public class MediaDirection
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// The four primary members take 1 to 4: RECEIVE is 1, SEND 2, SENDRECEIVE 3 and
            /// INACTIVE 4.
            /// </summary>
            UNDEFINED = 0,
            RECEIVE,
            SEND,
            SENDRECEIVE,
            INACTIVE,
            /// <summary>
            /// The remaining members are aliases that reuse those numbers under other spellings, so
            /// DirectionIn, RECVONLY and RECEIVE are one value and compare equal. No new values are
            /// created, and DirectionNone and MEDIA_DIRECTION_NONE are both UNDEFINED (0).
            /// </summary>
            DirectionNone = UNDEFINED,
            MEDIA_DIRECTION_NONE = UNDEFINED,
            DirectionIn = RECEIVE,
            RECVONLY = RECEIVE,
            DirectionOut = SEND,
            SENDONLY = SEND,
            SEND_ONLY = SEND,
            Both = SENDRECEIVE,
            SENDRECV = SENDRECEIVE,
            SEND_RECV = SENDRECEIVE,
            DIRECTION_SENDRECV = SENDRECEIVE,
            MEDIA_DIRECTION_SENDRECV = SENDRECEIVE,
            MEDIA_DIRECTION_INACTIVE = INACTIVE
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Because aliases share values, one case covers all their spellings:
            // GetNameFromType(TYPE.SENDRECV) and GetNameFromType(TYPE.Both) both reach the
            // SENDRECEIVE case and return "sendreceive". The aliases cannot have cases of their
            // own, since a switch may not repeat a constant value.
            switch (eType)
            {
                case TYPE.RECEIVE:
                    return "receive";
                case TYPE.SEND:
                    return "send";
                case TYPE.SENDRECEIVE:
                    return "sendreceive";
                case TYPE.INACTIVE:
                    return "inactive";
                default:
                    break;
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Only the four primary labels are recognised. Alias spellings such as "sendrecv" or
            // "recvonly" are not tested and return UNDEFINED.
            if (sName.CompareTo("receive") == 0)
                return TYPE.RECEIVE;
            if (sName.CompareTo("send") == 0)
                return TYPE.SEND;
            if (sName.CompareTo("sendreceive") == 0)
                return TYPE.SENDRECEIVE;
            if (sName.CompareTo("inactive") == 0)
                return TYPE.INACTIVE;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: MediaDirection
    //========================================================================
    public class QosRSVPType
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// CONTROLLED is 1 and GAURANTEED is 2.
            /// </summary>
            UNDEFINED = 0,
            CONTROLLED,
            GAURANTEED
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // The label strings follow the member names letter for letter, and GetTypeFromName
            // tests the same strings. A label changed in one method must be changed in the other
            // for round trips to keep working.
            switch (eType)
            {
                case TYPE.CONTROLLED:
                    return "controlled";
                case TYPE.GAURANTEED:
                    return "gauranteed";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Text that differs from the two labels in spelling or case returns UNDEFINED.
            if (sName.CompareTo("controlled") == 0)
                return TYPE.CONTROLLED;
            if (sName.CompareTo("gauranteed") == 0)
                return TYPE.GAURANTEED;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: QosRSVPType
    //========================================================================
    public class MediaType
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// The distinct members run from AUDIO (1) through CONTROL (3), APPLICATION (4), IM (5)
            /// and AUDIOANDVIDEO (6) to MEDIATYPE_VIDEO_CONTENT (7). MEDIATYPE_VIDEO_CONTENT has
            /// its own value and is not an alias of VIDEO (2).
            /// </summary>
            UNDEFINED = 0,
            AUDIO,
            VIDEO,
            CONTROL,
            APPLICATION,
            IM,
            AUDIOANDVIDEO,
            MEDIATYPE_VIDEO_CONTENT,
            /// <summary>
            /// Every member from here down reuses an earlier value. The five audio spellings equal
            /// AUDIO (1), the six video spellings equal VIDEO (2), and AudioVideoShared equals
            /// AUDIOANDVIDEO (6).
            /// </summary>
            Audio = AUDIO,
            AUDIOTYPE = AUDIO,
            MEDIATYPE_AUDIO = AUDIO,
            MEDIA_TYPE_AUDIO = AUDIO,
            GALDEVIA_AUDIO = AUDIO,
            Video = VIDEO,
            VIDEOTYPE = VIDEO,
            MEDIATYPE_VIDEO = VIDEO,
            MEDIA_TYPE_VIDEO = VIDEO,
            MediaTypeVideo = VIDEO,
            GALDEVIA_VIDEO = VIDEO,
            AudioVideoShared = AUDIOANDVIDEO
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // An alias such as MEDIA_TYPE_AUDIO or GALDEVIA_VIDEO reaches the case for the value
            // it shares and returns "audio" or "video". Values with no case return the empty
            // string.
            switch (eType)
            {
                case TYPE.AUDIO:
                    return "audio";
                case TYPE.VIDEO:
                    return "video";
                case TYPE.CONTROL:
                    return "control";
                case TYPE.APPLICATION:
                    return "application";
                case TYPE.IM:
                    return "im";
                case TYPE.AUDIOANDVIDEO:
                    return "audioandvideo";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Each label parses to a primary member, which is the same value as its aliases. The
            // result of parsing "video" therefore compares equal to TYPE.MEDIATYPE_VIDEO as well
            // as to TYPE.VIDEO.
            if (sName.CompareTo("audio") == 0)
                return TYPE.AUDIO;
            if (sName.CompareTo("video") == 0)
                return TYPE.VIDEO;
            if (sName.CompareTo("control") == 0)
                return TYPE.CONTROL;
            if (sName.CompareTo("application") == 0)
                return TYPE.APPLICATION;
            if (sName.CompareTo("im") == 0)
                return TYPE.IM;
            if (sName.CompareTo("audioandvideo") == 0)
                return TYPE.AUDIOANDVIDEO;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: MediaType
    //========================================================================
    public class AudioQuality
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// Values follow the declaration order CRITICAL (1), POOR (2), AVERAGE (3) and GOOD
            /// (4), with UNDEFINED (0) below all of them.
            /// </summary>
            UNDEFINED = 0,
            CRITICAL,
            POOR,
            AVERAGE,
            GOOD
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Returns lowercase labels for the four grades, and the empty string for UNDEFINED or
            // any other value.
            switch (eType)
            {
                case TYPE.CRITICAL:
                    return "critical";
                case TYPE.POOR:
                    return "poor";
                case TYPE.AVERAGE:
                    return "average";
                case TYPE.GOOD:
                    return "good";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // The tests are case-sensitive and compare whole strings, so "Good" or "good " returns
            // UNDEFINED.
            if (sName.CompareTo("critical") == 0)
                return TYPE.CRITICAL;
            if (sName.CompareTo("poor") == 0)
                return TYPE.POOR;
            if (sName.CompareTo("average") == 0)
                return TYPE.AVERAGE;
            if (sName.CompareTo("good") == 0)
                return TYPE.GOOD;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: AudioQuality
    //========================================================================
    public class MetricSubFrequency
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// HALF_SECOND is 1, ONE_SECOND 2, FIVE_SECOND 3 and MONITOR_EVENT_ON_CHANGE 4.
            /// </summary>
            UNDEFINED = 0,
            HALF_SECOND,
            ONE_SECOND,
            FIVE_SECOND,
            MONITOR_EVENT_ON_CHANGE,
            /// <summary>
            /// PERIODIC1 adds no new value; it is another name for ONE_SECOND (2). It therefore
            /// converts to "one second", and parsing "one second" gives a value equal to PERIODIC1.
            /// </summary>
            PERIODIC1 = ONE_SECOND
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Labels contain a space, and MONITOR_EVENT_ON_CHANGE is shortened to "on change".
            // GetTypeFromName expects exactly these strings.
            switch (eType)
            {
                case TYPE.HALF_SECOND:
                    return "half second";
                case TYPE.ONE_SECOND:
                    return "one second";
                case TYPE.FIVE_SECOND:
                    return "five second";
                case TYPE.MONITOR_EVENT_ON_CHANGE:
                    return "on change";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // No label exists for the alias PERIODIC1, so text such as "periodic1" returns
            // UNDEFINED like any other unmatched input.
            if (sName.CompareTo("half second") == 0)
                return TYPE.HALF_SECOND;
            if (sName.CompareTo("one second") == 0)
                return TYPE.ONE_SECOND;
            if (sName.CompareTo("five second") == 0)
                return TYPE.FIVE_SECOND;
            if (sName.CompareTo("on change") == 0)
                return TYPE.MONITOR_EVENT_ON_CHANGE;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: MetricSubFrequency
    //========================================================================
    public class EncryptionConfig
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// The twelve primary members take 0 to 11, from UNDEFINED (0) through
            /// SRTP_UNENCRYPTED_UNAUTHENTICATED (11). UNKNOWN (1), NONE (2) and RESERVED (3) are
            /// ordinary members with their own labels, so they are not the same as UNDEFINED.
            /// </summary>
            UNDEFINED = 0,
            UNKNOWN,
            NONE,
            RESERVED,
            AES,
            SRTP_AES_CM_128_UNAUTHENTICATED,
            SRTP_AES_CM_128_HMAC_SHA1_80,
            SRTP_AES_CM_128_HMAC_SHA1_32,
            SRTP_AES_F8_128_HMAC_SHA1_80,
            SRTP_UNENCRYPTED_HMAC_SHA1_80,
            SRTP_UNENCRYPTED_HMAC_SHA1_32,
            SRTP_UNENCRYPTED_UNAUTHENTICATED,
            /// <summary>
            /// The mixed-case names below pair one to one with the primary members, so Undefined is
            /// 0 and AesCM128HmacSHA1_80 is 6. AesCM128 is the alias of AES (4).
            /// </summary>
            Undefined = UNDEFINED,
            Unknown = UNKNOWN,
            None = NONE,
            Reserved = RESERVED,
            AesCM128 = AES,
            AesCM128Unauthenticated = SRTP_AES_CM_128_UNAUTHENTICATED,
            AesCM128HmacSHA1_80 = SRTP_AES_CM_128_HMAC_SHA1_80,
            AesCM128HmacSHA1_32 = SRTP_AES_CM_128_HMAC_SHA1_32,
            AesF8128HmacSHA1_80 = SRTP_AES_F8_128_HMAC_SHA1_80,
            UnencryptedHmacSHA1_80 = SRTP_UNENCRYPTED_HMAC_SHA1_80,
            UnencryptedHmacSHA1_32 = SRTP_UNENCRYPTED_HMAC_SHA1_32,
            UnencryptedUnauthenticated = SRTP_UNENCRYPTED_UNAUTHENTICATED
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Apart from the three lowercase words and "AES", each label is the member's own
            // identifier, for example "SRTP_AES_CM_128_HMAC_SHA1_80". The mixed-case aliases have
            // no labels of their own and produce these same strings. UNDEFINED and unlisted values
            // give the empty string.
            switch (eType)
            {
                case TYPE.UNKNOWN:
                    return "unknown";
                case TYPE.NONE:
                    return "none";
                case TYPE.RESERVED:
                    return "reserved";
                case TYPE.AES:
                    return "AES";
                case TYPE.SRTP_AES_CM_128_UNAUTHENTICATED:
                    return "SRTP_AES_CM_128_UNAUTHENTICATED";
                case TYPE.SRTP_AES_CM_128_HMAC_SHA1_80:
                    return "SRTP_AES_CM_128_HMAC_SHA1_80";
                case TYPE.SRTP_AES_CM_128_HMAC_SHA1_32:
                    return "SRTP_AES_CM_128_HMAC_SHA1_32";
                case TYPE.SRTP_AES_F8_128_HMAC_SHA1_80:
                    return "SRTP_AES_F8_128_HMAC_SHA1_80";
                case TYPE.SRTP_UNENCRYPTED_HMAC_SHA1_80:
                    return "SRTP_UNENCRYPTED_HMAC_SHA1_80";
                case TYPE.SRTP_UNENCRYPTED_HMAC_SHA1_32:
                    return "SRTP_UNENCRYPTED_HMAC_SHA1_32";
                case TYPE.SRTP_UNENCRYPTED_UNAUTHENTICATED:
                    return "SRTP_UNENCRYPTED_UNAUTHENTICATED";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Only the primary spellings parse. "AesCM128" or "aes" return UNDEFINED, while "AES"
            // returns AES (4).
            if (sName.CompareTo("unknown") == 0)
                return TYPE.UNKNOWN;
            if (sName.CompareTo("none") == 0)
                return TYPE.NONE;
            if (sName.CompareTo("reserved") == 0)
                return TYPE.RESERVED;
            if (sName.CompareTo("AES") == 0)
                return TYPE.AES;
            if (sName.CompareTo("SRTP_AES_CM_128_UNAUTHENTICATED") == 0)
                return TYPE.SRTP_AES_CM_128_UNAUTHENTICATED;
            if (sName.CompareTo("SRTP_AES_CM_128_HMAC_SHA1_80") == 0)
                return TYPE.SRTP_AES_CM_128_HMAC_SHA1_80;
            if (sName.CompareTo("SRTP_AES_CM_128_HMAC_SHA1_32") == 0)
                return TYPE.SRTP_AES_CM_128_HMAC_SHA1_32;
            if (sName.CompareTo("SRTP_AES_F8_128_HMAC_SHA1_80") == 0)
                return TYPE.SRTP_AES_F8_128_HMAC_SHA1_80;
            if (sName.CompareTo("SRTP_UNENCRYPTED_HMAC_SHA1_80") == 0)
                return TYPE.SRTP_UNENCRYPTED_HMAC_SHA1_80;
            if (sName.CompareTo("SRTP_UNENCRYPTED_HMAC_SHA1_32") == 0)
                return TYPE.SRTP_UNENCRYPTED_HMAC_SHA1_32;
            if (sName.CompareTo("SRTP_UNENCRYPTED_UNAUTHENTICATED") == 0)
                return TYPE.SRTP_UNENCRYPTED_UNAUTHENTICATED;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: EncryptionConfig
    //========================================================================
    public class EchoCancellationState
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// UNCHANGED is 1 and the values run up to NETWORK (7): DEFAULT 2, CONFERENCE 3, AEC 4,
            /// AES 5 and AECM 6. UNCHANGED and DEFAULT are members with their own labels and are
            /// distinct from UNDEFINED (0).
            /// </summary>
            UNDEFINED = 0,
            UNCHANGED,
            DEFAULT,
            CONFERENCE,
            AEC,
            AES,
            AECM,
            NETWORK
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // The abbreviated modes keep upper case ("AEC", "AES", "AECM"), while the rest are
            // lowercase words.
            switch (eType)
            {
                case TYPE.UNCHANGED:
                    return "unchanged";
                case TYPE.DEFAULT:
                    return "default";
                case TYPE.CONFERENCE:
                    return "conference";
                case TYPE.AEC:
                    return "AEC";
                case TYPE.AES:
                    return "AES";
                case TYPE.AECM:
                    return "AECM";
                case TYPE.NETWORK:
                    return "network";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // The label "AES" here and in EncryptionConfig is the same text but belongs to
            // different enums, so the result depends on which class parses it: this one returns
            // its AES (5), and EncryptionConfig returns its own AES (4). "AEC" and "AECM" are told
            // apart because each test compares the whole string.
            if (sName.CompareTo("unchanged") == 0)
                return TYPE.UNCHANGED;
            if (sName.CompareTo("default") == 0)
                return TYPE.DEFAULT;
            if (sName.CompareTo("conference") == 0)
                return TYPE.CONFERENCE;
            if (sName.CompareTo("AEC") == 0)
                return TYPE.AEC;
            if (sName.CompareTo("AES") == 0)
                return TYPE.AES;
            if (sName.CompareTo("AECM") == 0)
                return TYPE.AECM;
            if (sName.CompareTo("network") == 0)
                return TYPE.NETWORK;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//class: EchoCancellationState
    //========================================================================
    public class RemoteSilenceSupState
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// UNKNOWN is 1, YES 2 and NO 3. The trailing comma after NO is allowed in C# and adds
            /// no member.
            /// </summary>
            UNDEFINED = 0,
            UNKNOWN,
            YES,
            NO,
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // UNKNOWN has the label "unknown" and stays distinct from UNDEFINED, which has no
            // label.
            switch (eType)
            {
                case TYPE.UNKNOWN:
                    return "unknown";
                case TYPE.YES:
                    return "yes";
                case TYPE.NO:
                    return "no";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // Accepts exactly "unknown", "yes" or "no". Other text, including "Yes", "true" or
            // "false", returns UNDEFINED.
            if (sName.CompareTo("unknown") == 0)
                return TYPE.UNKNOWN;
            if (sName.CompareTo("yes") == 0)
                return TYPE.YES;
            if (sName.CompareTo("no") == 0)
                return TYPE.NO;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//RemoteSilenceSupState
    //========================================================================
    public class USBDeviceChange
    {
        //------------------------------------------------------------------------
        #region INTERFACE
        //------------------------------------------------------------------------
        public enum TYPE
        {
            /// <summary>
            /// UNKNOWN is 1, ADDED 2, REMOVE 3, RESUME_FROM_SUSPEND 4 and COMPLETE 5.
            /// </summary>
            UNDEFINED = 0,
            UNKNOWN,
            ADDED,
            REMOVE,
            RESUME_FROM_SUSPEND,
            COMPLETE
        }
        //---------------------
        //GETTERS AND SETTERS
        //---------------------
        public static string GetNameFromType(TYPE eType)
        {
            // Labels are given for UNKNOWN, ADDED, REMOVE and RESUME_FROM_SUSPEND. Any value
            // without a case returns the empty string.
            switch (eType)
            {
                case TYPE.UNKNOWN:
                    return "unknown";
                case TYPE.ADDED:
                    return "added";
                case TYPE.REMOVE:
                    return "remove";
                case TYPE.RESUME_FROM_SUSPEND:
                    return "resume from suspend";
            }
            return "";
        }
        //------------------------------------------------------------------------
        public static TYPE GetTypeFromName(string sName)
        {
            // The label "resume from suspend" contains spaces and must match exactly. "remove"
            // parses to REMOVE (3), while "removed" or "Remove" returns UNDEFINED.
            if (sName.CompareTo("unknown") == 0)
                return TYPE.UNKNOWN;
            if (sName.CompareTo("added") == 0)
                return TYPE.ADDED;
            if (sName.CompareTo("remove") == 0)
                return TYPE.REMOVE;
            if (sName.CompareTo("resume from suspend") == 0)
                return TYPE.RESUME_FROM_SUSPEND;
            return TYPE.UNDEFINED;
        }
        //------------------------------------------------------------------------
        #endregion INTERFACE
        //------------------------------------------------------------------------
    }//USBDeviceChange
}//namespace: SparkManager
