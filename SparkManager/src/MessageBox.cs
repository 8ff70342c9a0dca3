/*
 * Converts three enums to and from their exact string spellings: message box kinds, message box
 * results and text block alignments. Each class pairs a switch-based GetNameFromType with an
 * if-else chain in GetTypeFromName over the same spellings, so every member except UNDEFINED turns
 * into a string and back into itself. No state is kept. When nothing matches, the string direction
 * returns an empty string and the enum direction returns UNDEFINED.
 */
using System;

namespace SparkManager
{
    /// <summary>
    /// Enumerated message box types
    /// </summary>
    public class MessageBoxType
    {
        /// <summary>
        /// Spellings mix all-lowercase ("okcancel", "inactivelogin") and camelCase
        /// ("continueCancel", "appointmentPopUp"), and GetTypeFromName expects exactly the same
        /// form, so a spelling changed here must be changed there too.
        /// </summary>
        public static String GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.OK:
                    return "ok";
                case TYPE.OKCANCEL:
                    return "okcancel";
                case TYPE.YESNO:
                    return "yesno";
                case TYPE.NONE:
                    return "none";
                case TYPE.LOGOFF:
                    return "logoff";
                case TYPE.CONTINUECANCEL:
                    return "continueCancel";
                case TYPE.INACTIVELOGIN:
                    return "inactivelogin";
                case TYPE.EMERGCALLINPROG:
                    return "emergcallinprog";
                case TYPE.CONTINUELOGOFF:
                    return "continueLogoff";
                case TYPE.DEFAULTCANCEL:
                    return "defaultCancel";
                case TYPE.APPOINTMENTPOPUP:
                    return "appointmentPopUp";
                case TYPE.APPOINTMENTPOPUPCALL:
                    return "appointmentPopUpCall";
                case TYPE.OKCONFIG:
                    return "okConfig";
                case TYPE.CANCEL:
                    return "cancel";
                case TYPE.TALKCANCEL:
                    return "talkCancel";
                case TYPE.YESCANCEL:
                    return "yesCancel";
                case TYPE.EXIT:
                    return "exit";
                case TYPE.BACK:
                    return "back";
                case TYPE.HELP:
                    return "help";
                // Reached by UNDEFINED and by any integer cast to TYPE outside the declared
                // members, for example (TYPE)42; both produce the empty string below.
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// String.CompareTo makes a culture-sensitive, case-sensitive comparison of the whole
        /// string, so "OkCancel" or "ok " gives UNDEFINED rather than a near match. Because it is
        /// an instance call on sName, a null argument throws NullReferenceException instead of
        /// returning UNDEFINED.
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("ok") == 0)
            {
                return TYPE.OK;
            }
            else if (sName.CompareTo("okcancel") == 0)
            {
                return TYPE.OKCANCEL;
            }
            else if (sName.CompareTo("yesno") == 0)
            {
                return TYPE.YESNO;
            }
            else if (sName.CompareTo("none") == 0)
            {
                return TYPE.NONE;
            }
            else if (sName.CompareTo("logoff") == 0)
            {
                return TYPE.LOGOFF;
            }
            else if (sName.CompareTo("continueCancel") == 0)
            {
                return TYPE.CONTINUECANCEL;
            }
            else if (sName.CompareTo("inactivelogin") == 0)
            {
                return TYPE.INACTIVELOGIN;
            }
            else if (sName.CompareTo("emergcallinprog") == 0)
            {
                return TYPE.EMERGCALLINPROG;
            }
            else if (sName.CompareTo("continueLogoff") == 0)
            {
                return TYPE.CONTINUELOGOFF;
            }
            else if (sName.CompareTo("defaultCancel") == 0)
            {
                return TYPE.DEFAULTCANCEL;
            }
            else if (sName.CompareTo("appointmentPopUp") == 0)
            {
                return TYPE.APPOINTMENTPOPUP;
            }
            else if (sName.CompareTo("appointmentPopUpCall") == 0)
            {
                return TYPE.APPOINTMENTPOPUPCALL;
            }
            else if (sName.CompareTo("okConfig") == 0)
            {
                return TYPE.OKCONFIG;
            }
            else if (sName.CompareTo("cancel") == 0)
            {
                return TYPE.CANCEL;
            }
            else if (sName.CompareTo("talkCancel") == 0)
            {
                return TYPE.TALKCANCEL;
            }
            else if (sName.CompareTo("yesCancel") == 0)
            {
                return TYPE.YESCANCEL;
            }
            else if (sName.CompareTo("exit") == 0)
            {
                return TYPE.EXIT;
            }
            else if (sName.CompareTo("back") == 0)
            {
                return TYPE.BACK;
            }
            else if (sName.CompareTo("help") == 0)
            {
                return TYPE.HELP;
            }
            // Reached for the empty string and for any spelling not listed above.
            return TYPE.UNDEFINED;
        }

        /// <summary>
        /// UNDEFINED is declared first, so it has the value 0 and is what default(TYPE) or an unset
        /// field holds. The remaining members number up in declaration order, so CANCEL is 14 and
        /// HELP is 19. Inserting a member in the middle renumbers every member after it.
        /// </summary>
        public enum TYPE
        {
            UNDEFINED,
            OK,
            OKCANCEL,
            YESNO,
            NONE,
            LOGOFF,
            CONTINUECANCEL,
            INACTIVELOGIN,
            EMERGCALLINPROG,
            CONTINUELOGOFF,
            DEFAULTCANCEL,
            APPOINTMENTPOPUP,
            APPOINTMENTPOPUPCALL,
            OKCONFIG,
            CANCEL,
            TALKCANCEL,
            YESCANCEL,
            EXIT,
            BACK,
            HELP
        }
    }

    /// <summary>
    /// Enumerated messageBox result type
    /// </summary>
    public class MessageBoxResult
    {
        /// <summary>
        /// Several spellings also appear in MessageBoxType ("ok", "cancel", "none", "logoff",
        /// "back", "help"). The strings are the same but the enum numbers are not, so only the
        /// name, not the integer, means the same thing in both enums.
        /// </summary>
        public static String GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.OK:
                    return "ok";
                case TYPE.CANCEL:
                    return "cancel";
                case TYPE.YES:
                    return "yes";
                case TYPE.NO:
                    return "no";
                case TYPE.TIMEOUT:
                    return "timeout";
                case TYPE.NONE:
                    return "none";
                case TYPE.LOGOFF:
                    return "logoff";
                case TYPE.LOGIN:
                    return "login";
                case TYPE.CONTINUE:
                    return "continue";
                case TYPE.EMERG:
                    return "emerg";
                case TYPE.ENDCALL:
                    return "endcall";
                case TYPE.DISMISS:
                    return "dismiss";
                case TYPE.SNOOZEALL:
                    return "snoozeAll";
                case TYPE.SNOOZE:
                    return "snooze";
                case TYPE.CALL:
                    return "call";
                case TYPE.DEFAULT:
                    return "default";
                case TYPE.CONFIG:
                    return "config";
                case TYPE.BACK:
                    return "back";
                case TYPE.HELP:
                    return "help";
                // UNDEFINED and out-of-range casts fall through to the empty string.
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Each test is a whole-string equality, so the order of the chain has no effect on the
        /// result. For example, "snoozeAll" is never taken by the later "snooze" test, and "snooze"
        /// never matches "snoozeAll".
        /// </summary>
        public static TYPE GetTypeFromName(String sName)
        {
            if (sName.CompareTo("ok") == 0)
            {
                return TYPE.OK;
            }
            else if (sName.CompareTo("cancel") == 0)
            {
                return TYPE.CANCEL;
            }
            else if (sName.CompareTo("yes") == 0)
            {
                return TYPE.YES;
            }
            else if (sName.CompareTo("no") == 0)
            {
                return TYPE.NO;
            }
            else if (sName.CompareTo("timeout") == 0)
            {
                return TYPE.TIMEOUT;
            }
            else if (sName.CompareTo("none") == 0)
            {
                return TYPE.NONE;
            }
            else if (sName.CompareTo("logoff") == 0)
            {
                return TYPE.LOGOFF;
            }
            else if (sName.CompareTo("login") == 0)
            {
                return TYPE.LOGIN;
            }
            else if (sName.CompareTo("continue") == 0)
            {
                return TYPE.CONTINUE;
            }
            else if (sName.CompareTo("emerg") == 0)
            {
                return TYPE.EMERG;
            }
            else if (sName.CompareTo("endcall") == 0)
            {
                return TYPE.ENDCALL;
            }
            else if (sName.CompareTo("dismiss") == 0)
            {
                return TYPE.DISMISS;
            }
            else if (sName.CompareTo("snoozeAll") == 0)
            {
                return TYPE.SNOOZEALL;
            }
            else if (sName.CompareTo("snooze") == 0)
            {
                return TYPE.SNOOZE;
            }
            else if (sName.CompareTo("call") == 0)
            {
                return TYPE.CALL;
            }
            else if (sName.CompareTo("default") == 0)
            {
                return TYPE.DEFAULT;
            }
            else if (sName.CompareTo("config") == 0)
            {
                return TYPE.CONFIG;
            }
            else if (sName.CompareTo("back") == 0)
            {
                return TYPE.BACK;
            }
            else if (sName.CompareTo("help") == 0)
            {
                return TYPE.HELP;
            }
            // Also the result for the empty string and for differently cased input such as
            // "Cancel".
            return TYPE.UNDEFINED;
        }

        /// <summary>
        /// Message box result.
        /// </summary>
        public enum TYPE
        {
            /// <summary>
            /// UNDEFINED is 0 here too, but the numbering after it differs from
            /// MessageBoxType.TYPE. CANCEL is 2 here and 14 there, and 14 here is SNOOZE, so
            /// casting one enum's value to the other changes its meaning.
            /// </summary>
            UNDEFINED,
            OK,
            CANCEL,
            YES,
            NO,
            TIMEOUT,
            NONE,
            LOGOFF,
            LOGIN,
            CONTINUE,
            EMERG,
            ENDCALL,
            DISMISS,
            SNOOZEALL,
            SNOOZE,
            CALL,
            DEFAULT,
            CONFIG,
            BACK,
            HELP
        }
    }

    /// <summary>
    /// Enumerated text block alignment types
    /// </summary>
    public class MessageBoxTextAlignment
    {
        /// <summary>
        /// Transforms enum vales into their corresponding string values
        /// </summary>
        /// <param name="eType">Enumerated text block alignment type</param>
        /// <returns>The corresponding string value</returns>
        public static String GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                case TYPE.ALIGNLEFT:
                    return "alignLeft";
                case TYPE.ALIGNCENTER:
                    return "alignCenter";
                case TYPE.ALIGNRIGHT:
                    return "alignRight";
                // UNDEFINED and any value outside the three alignments end up here.
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Transforms string values into their corresponding enum values
        /// </summary>
        /// <param name="sName">The corresponding string value</param>
        /// <returns>Enumerated text block alignment type</returns>
        public static TYPE GetTypeFromName(String sName)
        {
            // Matching is exact and case-sensitive, so "alignleft" or "AlignLeft" yields
            // UNDEFINED.
            if (sName.CompareTo("alignLeft") == 0)
            {
                return TYPE.ALIGNLEFT;
            }
            else if (sName.CompareTo("alignCenter") == 0)
            {
                return TYPE.ALIGNCENTER;
            }
            else if (sName.CompareTo("alignRight") == 0)
            {
                return TYPE.ALIGNRIGHT;
            }
            return TYPE.UNDEFINED;
        }

        /// <summary>
        /// Text block alignment.
        /// </summary>
        public enum TYPE
        {
            /// <summary>
            /// UNDEFINED = 0 is the default, and the three alignments follow as 1, 2 and 3.
            /// </summary>
            UNDEFINED,
            ALIGNLEFT,
            ALIGNCENTER,
            ALIGNRIGHT
        }
    }
}
