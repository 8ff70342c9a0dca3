/*
 * Six independent classes each pair a nested TYPE enum with two static lookups that convert
 * between enum values and lowercase string names, covering contact number kinds, contact data
 * sources, handle protocols, handle subtypes, import/export formats and timer states.
 * GetNameFromType uses a switch and falls back to the empty string for UNDEFINED or any value
 * without a case. GetTypeFromName tests the input against each name in turn and falls back to
 * UNDEFINED. The classes share no state and need no call order.
 */
using System;

namespace SparkManager
{    
    public class ContactNumberType
    {
        /// <summary>
        /// The explicit numbers fix the integer behind each kind, so an int cast back to TYPE gives
        /// the same member; 0 is UNDEFINED, which is also default(TYPE) for an unset field.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED = 0,
            WORK      = 1,
            HOME      = 2,
            MOBILE    = 3,
            HANDLE    = 4,
            EMAIL     = 5,
            OFFICE    = 6,
            ASSISTANT = 7,
            PAGER     = 8,
            RTC       = 9,
            OTHER     = 10,
            FAX       = 11,
            HOME2     = 12
        };

        /// <summary>
        /// Example: TYPE.FAX (11) returns "fax". UNDEFINED, or a cast such as (TYPE)13 that matches
        /// no case, leaves the switch and returns the empty string.
        /// </summary>
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.WORK:  return "work";
                case TYPE.HOME:  return "home";
                case TYPE.MOBILE: return "mobile";
                case TYPE.HANDLE: return "handle";
                case TYPE.EMAIL: return "email";
                case TYPE.OFFICE: return "office";
                case TYPE.ASSISTANT: return "assistant";
                case TYPE.PAGER: return "pager";
                case TYPE.RTC: return "rtc";
                case TYPE.OTHER: return "other";
                case TYPE.FAX: return "fax";
                case TYPE.HOME2: return "home2";
            }
            return "";
        }

        /// <summary>
        /// string.CompareTo is culture-aware and case-sensitive, so "Work" matches nothing; a null
        /// sName throws NullReferenceException on the first comparison. The chain returns at the
        /// first exact match.
        /// </summary>
        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("work") == 0)
                return TYPE.WORK;
            else if (sName.CompareTo("home") == 0)
                return TYPE.HOME;
            else if (sName.CompareTo("mobile") == 0)
                return TYPE.MOBILE;
            else if (sName.CompareTo("handle") == 0)
                return TYPE.HANDLE;
            else if (sName.CompareTo("email") == 0)
                return TYPE.EMAIL;
            else if (sName.CompareTo("office") == 0)
                return TYPE.OFFICE;
            else if (sName.CompareTo("assistant") == 0)
                return TYPE.ASSISTANT;
            else if (sName.CompareTo("pager") == 0)
                return TYPE.PAGER;
            else if (sName.CompareTo("rtc") == 0)
                return TYPE.RTC;
            else if (sName.CompareTo("other") == 0)
                return TYPE.OTHER;
            else if (sName.CompareTo("fax") == 0)
                return TYPE.FAX;
            else if (sName.CompareTo("home2") == 0)
                return TYPE.HOME2;
            // Reached for the empty string, for padded or differently cased names, and for any
            // unknown word, so unrecognised input gives UNDEFINED rather than an exception.
            return TYPE.UNDEFINED;
        }
    }

    public class ContactDataSource
    {
        /// <summary>
        /// GALDEVIA has a value but no name in either method below. GetNameFromType returns "" for
        /// it, and no string parses back to it.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED = 0,
            LOCAL = 1,
            REMOTE = 2,
            PPM = 3,
            PORTAL = 4,
            LDAP = 5,
            OUTLOOK = 6,
            LOTUS = 7,
            GALDEVIA = 8
        };

        /// <summary>
        /// Example: TYPE.LDAP (5) returns "ldap"; UNDEFINED and GALDEVIA both return "".
        /// </summary>
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.LOCAL: return "local";
                case TYPE.REMOTE: return "remote";
                case TYPE.PPM: return "ppm";
                case TYPE.PORTAL: return "portal";
                case TYPE.LDAP: return "ldap";
                case TYPE.OUTLOOK: return "outlook";
                case TYPE.LOTUS: return "lotus";
            }
            return "";
        }

        /// <summary>
        /// Uses the same matching as ContactNumberType.GetTypeFromName: an exact, case-sensitive
        /// match, and a null argument throws.
        /// </summary>
        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("local") == 0)
                return TYPE.LOCAL;
            else if (sName.CompareTo("remote") == 0)
                return TYPE.REMOTE;
            else if (sName.CompareTo("ppm") == 0)
                return TYPE.PPM;
            else if (sName.CompareTo("portal") == 0)
                return TYPE.PORTAL;
            else if (sName.CompareTo("ldap") == 0)
                return TYPE.LDAP;
            else if (sName.CompareTo("outlook") == 0)
                return TYPE.OUTLOOK;
            else if (sName.CompareTo("lotus") == 0)
                return TYPE.LOTUS;
            return TYPE.UNDEFINED;
        }
    }

    public class HandleType
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            SIP = 1,
            SMTP = 2,
            XMPP = 3,
            IBM = 4
        };

        /// <summary>
        /// Example: TYPE.XMPP (3) returns "xmpp"; UNDEFINED returns "".
        /// </summary>
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.SIP: return "sip";
                case TYPE.SMTP: return "smtp";
                case TYPE.XMPP: return "xmpp";
                case TYPE.IBM: return "ibm";
            }
            return "";
        }

        /// <summary>
        /// "sip", "smtp", "xmpp" and "ibm" are recognised; anything else, including "SIP", returns
        /// UNDEFINED.
        /// </summary>
        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("sip") == 0)
                return TYPE.SIP;
            else if (sName.CompareTo("smtp") == 0)
                return TYPE.SMTP;
            else if (sName.CompareTo("xmpp") == 0)
                return TYPE.XMPP;
            else if (sName.CompareTo("ibm") == 0)
                return TYPE.IBM;
            return TYPE.UNDEFINED;
        }
    }

    public class HandleSubtype
    {
        public enum TYPE
        {
            UNDEFINED = 0,
            E164 = 1,
            USERNAME = 2,
            MSRTC = 3,
            GOOGLETALK = 4,
            JABBER = 5,
            IBMSAMETIME = 6,
            LOTUSNOTES = 7,
            MSEXCHANGE = 8,
            CHAT = 9,
            /// <summary>
            /// PHONE is an alias with the same value as E164 (1), not a separate member value. For
            /// that reason the switch below has only the E164 label, since a second label for 1
            /// would not compile. PHONE therefore names as "e164", and parsing "e164" returns a
            /// value equal to PHONE.
            /// </summary>
            PHONE = E164
        };

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.E164: return "e164";
                case TYPE.USERNAME: return "username";
                case TYPE.MSRTC: return "msrtc";
                case TYPE.GOOGLETALK: return "googletalk";
                case TYPE.JABBER: return "jabber";
                case TYPE.IBMSAMETIME: return "ibmsametime";
                case TYPE.LOTUSNOTES: return "lotusnotes";
                case TYPE.MSEXCHANGE: return "msexchange";
                case TYPE.CHAT: return "chat";
            }
            return "";
        }

        public static TYPE GetTypeFromName(string sName)
        {
            // No string maps to PHONE on its own; its value comes back from "e164".
            if (sName.CompareTo("e164") == 0)
                return TYPE.E164;
            else if (sName.CompareTo("username") == 0)
                return TYPE.USERNAME;
            else if (sName.CompareTo("msrtc") == 0)
                return TYPE.MSRTC;
            else if (sName.CompareTo("googletalk") == 0)
                return TYPE.GOOGLETALK;
            else if (sName.CompareTo("jabber") == 0)
                return TYPE.JABBER;
            else if (sName.CompareTo("ibmsametime") == 0)
                return TYPE.IBMSAMETIME;
            else if (sName.CompareTo("lotusnotes") == 0)
                return TYPE.LOTUSNOTES;
            else if (sName.CompareTo("msexchange") == 0)
                return TYPE.MSEXCHANGE;
            else if (sName.CompareTo("chat") == 0)
                return TYPE.CHAT;
            return TYPE.UNDEFINED;
        }
    }

    public class ImportExportType
    {
        /// <summary>
        /// OUTLOOK and LOTUS share their names with ContactDataSource, but the enums are separate
        /// types with different numbers. "outlook" parses to 2 here and to 6 there, so the caller
        /// must choose the right class.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED = 0,
            VCF = 1,
            OUTLOOK = 2,
            LOTUS = 3
        };

        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.VCF: return "vcf";
                case TYPE.OUTLOOK: return "outlook";
                case TYPE.LOTUS: return "lotus";
            }
            return "";
        }

        /// <summary>
        /// An exact match against "vcf", "outlook" or "lotus"; any other string gives UNDEFINED.
        /// </summary>
        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("vcf") == 0)
                return TYPE.VCF;
            else if (sName.CompareTo("outlook") == 0)
                return TYPE.OUTLOOK;
            else if (sName.CompareTo("lotus") == 0)
                return TYPE.LOTUS;
            return TYPE.UNDEFINED;
        }
    }

    public class TimerState
    {
        /// <summary>
        /// UNDEFINED (0) is also the default, so a TimerState field that was never set reads as
        /// neither running nor stopped.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED = 0,
            RUNNING = 1,
            STOPPED = 2
        };

        /// <summary>
        /// Only RUNNING and STOPPED have names. UNDEFINED becomes "" and then parses back to
        /// UNDEFINED, so all three members survive a name round trip.
        /// </summary>
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.RUNNING: return "running";
                case TYPE.STOPPED: return "stopped";
            }
            return "";
        }

        /// <summary>
        /// A null sName throws on the first CompareTo call. The empty string or an unknown name
        /// gives UNDEFINED.
        /// </summary>
        public static TYPE GetTypeFromName(string sName)
        {
            if (sName.CompareTo("running") == 0)
                return TYPE.RUNNING;
            else if (sName.CompareTo("stopped") == 0)
                return TYPE.STOPPED;
            return TYPE.UNDEFINED;
        }
    }
}
