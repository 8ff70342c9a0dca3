using System;

namespace SparkManager
{
    /// <summary>
    /// Kind of a feature button. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class ASTFeatureButtonType
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            FEATURE,
            LINE,
            FNU
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.FEATURE:
                    return "feature";
                case TYPE.LINE:
                    return "line";
                case TYPE.FNU:
                    return "fnu";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("feature") == 0)
                return TYPE.FEATURE;
            if (sName.CompareTo("line") == 0)
                return TYPE.LINE;
            if (sName.CompareTo("fnu") == 0)
                return TYPE.FNU;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Action subtype of a feature action request: control the feature or query its state. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class FeatureAction
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            CONTROL,
            QUERY
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.CONTROL:
                    return "control";
                case TYPE.QUERY:
                    return "query";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("control") == 0)
                return TYPE.CONTROL;
            if (sName.CompareTo("query") == 0)
                return TYPE.QUERY;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Whether a proxy server supports a feature set. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class FeatureSetAvailability
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            UNAVAILABLE,
            AVAILABLE
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.UNAVAILABLE:
                    return "unavailable";
                case TYPE.AVAILABLE:
                    return "available";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("unavailable") == 0)
                return TYPE.UNAVAILABLE;
            if (sName.CompareTo("available") == 0)
                return TYPE.AVAILABLE;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Idle state of a bridged appearance. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class IdleState
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            IDLE,
            ACTIVE
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.IDLE:
                    return "idle";
                case TYPE.ACTIVE:
                    return "active";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("idle") == 0)
                return TYPE.IDLE;
            if (sName.CompareTo("active") == 0)
                return TYPE.ACTIVE;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// What a failed join tried to join. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class JoinType
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            SESSION,
            CONFERENCE
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.SESSION:
                    return "session";
                case TYPE.CONFERENCE:
                    return "conference";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("session") == 0)
                return TYPE.SESSION;
            if (sName.CompareTo("conference") == 0)
                return TYPE.CONFERENCE;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Action on the media of a session. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class MediaAction
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            ADD,
            REMOVE,
            MediaActionAdd = ADD,
            MEDIA_ACTION_START = ADD
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.ADD:
                    return "add";
                case TYPE.REMOVE:
                    return "remove";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("add") == 0)
                return TYPE.ADD;
            if (sName.CompareTo("remove") == 0)
                return TYPE.REMOVE;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Category of a message box request. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class MessageBoxCategory
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            INFORMATION,
            WARNING,
            ERROR
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.INFORMATION:
                    return "information";
                case TYPE.WARNING:
                    return "warning";
                case TYPE.ERROR:
                    return "error";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("information") == 0)
                return TYPE.INFORMATION;
            if (sName.CompareTo("warning") == 0)
                return TYPE.WARNING;
            if (sName.CompareTo("error") == 0)
                return TYPE.ERROR;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Enhanced category of a message box request. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class MessageBoxEnhancedCategory
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            GENERAL,
            LOGIN,
            CALL
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.GENERAL:
                    return "general";
                case TYPE.LOGIN:
                    return "login";
                case TYPE.CALL:
                    return "call";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("general") == 0)
                return TYPE.GENERAL;
            if (sName.CompareTo("login") == 0)
                return TYPE.LOGIN;
            if (sName.CompareTo("call") == 0)
                return TYPE.CALL;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Why a session was redirected. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class RedirectReason
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            FORWARDED,
            TRANSFERRED,
            COVERAGE
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.FORWARDED:
                    return "forwarded";
                case TYPE.TRANSFERRED:
                    return "transferred";
                case TYPE.COVERAGE:
                    return "coverage";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("forwarded") == 0)
                return TYPE.FORWARDED;
            if (sName.CompareTo("transferred") == 0)
                return TYPE.TRANSFERRED;
            if (sName.CompareTo("coverage") == 0)
                return TYPE.COVERAGE;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Rerouting state of a bridged appearance. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class ReroutingState
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            INACTIVE,
            ACTIVE
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.INACTIVE:
                    return "inactive";
                case TYPE.ACTIVE:
                    return "active";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("inactive") == 0)
                return TYPE.INACTIVE;
            if (sName.CompareTo("active") == 0)
                return TYPE.ACTIVE;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Ringer mode of an address and button. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class RingerMode
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            ON,
            OFF,
            DELAYED
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.ON:
                    return "on";
                case TYPE.OFF:
                    return "off";
                case TYPE.DELAYED:
                    return "delayed";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("on") == 0)
                return TYPE.ON;
            if (sName.CompareTo("off") == 0)
                return TYPE.OFF;
            if (sName.CompareTo("delayed") == 0)
                return TYPE.DELAYED;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Ring pattern of an address and button. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class RingerPattern
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            NORMAL,
            PRIORITY
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.NORMAL:
                    return "normal";
                case TYPE.PRIORITY:
                    return "priority";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("normal") == 0)
                return TYPE.NORMAL;
            if (sName.CompareTo("priority") == 0)
                return TYPE.PRIORITY;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Ringing state of a bridged appearance. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class RingingState
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            SILENT,
            RINGING
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.SILENT:
                    return "silent";
                case TYPE.RINGING:
                    return "ringing";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("silent") == 0)
                return TYPE.SILENT;
            if (sName.CompareTo("ringing") == 0)
                return TYPE.RINGING;
            return TYPE.UNDEFINED;
        }
    }

    /// <summary>
    /// Signalling transport of a proxy server. Names are exact and case-sensitive; anything else maps to UNDEFINED.
    /// </summary>
    public class TransportType
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            UDP,
            TCP,
            TLS
        }

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.UDP:
                    return "udp";
                case TYPE.TCP:
                    return "tcp";
                case TYPE.TLS:
                    return "tls";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("udp") == 0)
                return TYPE.UDP;
            if (sName.CompareTo("tcp") == 0)
                return TYPE.TCP;
            if (sName.CompareTo("tls") == 0)
                return TYPE.TLS;
            return TYPE.UNDEFINED;
        }
    }
}
