/*
 * Converts phone button identifiers between the TYPE enum and lowercase display names, in both
 * directions. GetNameFromType turns a TYPE into its name, and GetTypeFromName turns that same text
 * back into the TYPE, so the two methods must use exactly the same strings. Every enum member
 * round-trips: each named member maps to a distinct string and back, and UNDEFINED maps to the
 * empty string, which maps back to UNDEFINED. Both methods are static and keep no state, so no
 * call order is needed.
 */
using System;

namespace SparkManager
{
    /// <summary>
    /// Holds only the TYPE enum and the two static conversion methods; nothing in this class needs
    /// an instance.
    /// </summary>
    public class Button
    {
        /// <summary>
        /// Members take implicit values in declaration order, from UNDEFINED = 0 up to PAGE_DOWN =
        /// 53, with NUM_0 = 20 and NUM_5 = 25. So default(TYPE) is UNDEFINED, and inserting a
        /// member shifts every later number. Any member added here needs a case in GetNameFromType
        /// and a branch in GetTypeFromName, or it converts to "" and back to UNDEFINED.
        /// </summary>
        public enum TYPE {UNDEFINED, SELECT, UP, DOWN, LEFT, RIGHT, MENU, HOME, HISTORY, CONTACTS, FORWARDING, MESSAGING, SPEAKER, SWITCHHOOK, HEADSET, REMOTE_HEADSET_OFFHOOK, REMOTE_HEADSET_ONHOOK, VOLUME_UP, VOLUME_DOWN, MUTE, NUM_0, NUM_1, NUM_2, NUM_3, NUM_4, NUM_5, NUM_6, NUM_7, NUM_8, NUM_9, NUM_STAR, NUM_POUND, SOFTKEY_1, SOFTKEY_2, SOFTKEY_3, SOFTKEY_4, AUXKEY_1, AUXKEY_2, AUXKEY_3, AUXKEY_4, AUXKEY_5, AUXKEY_6, AUXKEY_7, AUXKEY_8, AUX_SHIFT, LINE_1, LINE_2, LINE_3, LINE_4, LINE_5, LINE_6, DELETE, PAGE_UP, PAGE_DOWN};

        /// <summary>
        /// Returns the lowercase name for a button, with each underscore in the member name written
        /// as a single space. For example, REMOTE_HEADSET_OFFHOOK gives "remote headset offhook"
        /// and NUM_STAR gives "num star".
        /// </summary>
        public static string GetNameFromType(TYPE eType)
        {
            switch (eType)
            {
                // Each case returns at once, so no case falls through. The literals must match the
                // branches in GetTypeFromName character for character.
                case TYPE.SELECT:
                    return "select";
                case TYPE.UP:
                    return "up";
                case TYPE.DOWN:
                    return "down";
                case TYPE.LEFT:
                    return "left";
                case TYPE.RIGHT:
                    return "right";
                case TYPE.MENU:
                    return "menu";
                case TYPE.HOME:
                    return "home";
                case TYPE.HISTORY:
                    return "history";
                case TYPE.CONTACTS:
                    return "contacts";
                case TYPE.FORWARDING:
                    return "forwarding";
                case TYPE.MESSAGING:
                    return "messaging";
                case TYPE.SPEAKER:
                    return "speaker";
                case TYPE.SWITCHHOOK:
                    return "switchhook";
                case TYPE.HEADSET:
                    return "headset";
                // The two remote headset states are separate members with separate names, so the
                // hook state travels inside the name and is not a separate value.
                case TYPE.REMOTE_HEADSET_OFFHOOK:
                    return "remote headset offhook";
                case TYPE.REMOTE_HEADSET_ONHOOK:
                    return "remote headset onhook";
                case TYPE.VOLUME_UP:
                    return "volume up";
                case TYPE.VOLUME_DOWN:
                    return "volume down";
                case TYPE.MUTE:
                    return "mute";
                // Keypad digits keep the "num " prefix. For example, NUM_7 gives "num 7", not "7",
                // and GetTypeFromName only accepts the prefixed form.
                case TYPE.NUM_0:
                    return "num 0";
                case TYPE.NUM_1:
                    return "num 1";
                case TYPE.NUM_2:
                    return "num 2";
                case TYPE.NUM_3:
                    return "num 3";
                case TYPE.NUM_4:
                    return "num 4";
                case TYPE.NUM_5:
                    return "num 5";
                case TYPE.NUM_6:
                    return "num 6";
                case TYPE.NUM_7:
                    return "num 7";
                case TYPE.NUM_8:
                    return "num 8";
                case TYPE.NUM_9:
                    return "num 9";
                case TYPE.NUM_STAR:
                    return "num star";
                case TYPE.NUM_POUND:
                    return "num pound";
                case TYPE.SOFTKEY_1:
                    return "softkey 1";
                case TYPE.SOFTKEY_2:
                    return "softkey 2";
                case TYPE.SOFTKEY_3:
                    return "softkey 3";
                case TYPE.SOFTKEY_4:
                    return "softkey 4";
                case TYPE.AUXKEY_1:
                    return "auxkey 1";
                case TYPE.AUXKEY_2:
                    return "auxkey 2";
                case TYPE.AUXKEY_3:
                    return "auxkey 3";
                case TYPE.AUXKEY_4:
                    return "auxkey 4";
                case TYPE.AUXKEY_5:
                    return "auxkey 5";
                case TYPE.AUXKEY_6:
                    return "auxkey 6";
                case TYPE.AUXKEY_7:
                    return "auxkey 7";
                case TYPE.AUXKEY_8:
                    return "auxkey 8";
                case TYPE.AUX_SHIFT:
                    return "aux shift";
                case TYPE.LINE_1:
                    return "line 1";
                case TYPE.LINE_2:
                    return "line 2";
                case TYPE.LINE_3:
                    return "line 3";
                case TYPE.LINE_4:
                    return "line 4";
                case TYPE.LINE_5:
                    return "line 5";
                case TYPE.LINE_6:
                    return "line 6";
                case TYPE.DELETE:
                    return "delete";
                case TYPE.PAGE_UP:
                    return "page up";
                case TYPE.PAGE_DOWN:
                    return "page down";
                // UNDEFINED lands here because it has no case. So does any integer cast to TYPE
                // outside 0–53, such as (TYPE)99. All of these give "", which GetTypeFromName
                // turns back into UNDEFINED.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Parses a name made by GetNameFromType back into a TYPE. Any text that matches no known
        /// name, including "", gives UNDEFINED instead of throwing. A null sName does throw a
        /// NullReferenceException, because CompareTo is called on it.
        /// </summary>
        public static TYPE GetTypeFromName(string sName)
        {
            // String.CompareTo(string) does a culture-sensitive comparison under the current
            // culture, and the test here is for a result of 0. Case counts, so "Select" or
            // "SELECT" gives UNDEFINED. Spaces are not trimmed, so " up" or "page  up" with two
            // spaces also gives UNDEFINED. All 53 literals are distinct, so the order of the
            // branches never changes the result. An unknown name is checked against every literal
            // before falling to UNDEFINED.
            if (sName.CompareTo("select") == 0) { return TYPE.SELECT; }
            else if (sName.CompareTo("up") == 0) { return TYPE.UP; }
            else if (sName.CompareTo("down") == 0) { return TYPE.DOWN; }
            else if (sName.CompareTo("left") == 0) { return TYPE.LEFT; }
            else if (sName.CompareTo("right") == 0) { return TYPE.RIGHT; }
            else if (sName.CompareTo("menu") == 0) { return TYPE.MENU; }
            else if (sName.CompareTo("home") == 0) { return TYPE.HOME; }
            else if (sName.CompareTo("history") == 0) { return TYPE.HISTORY; }
            else if (sName.CompareTo("contacts") == 0) { return TYPE.CONTACTS; }
            else if (sName.CompareTo("forwarding") == 0) { return TYPE.FORWARDING; }
            else if (sName.CompareTo("messaging") == 0) { return TYPE.MESSAGING; }
            else if (sName.CompareTo("speaker") == 0) { return TYPE.SPEAKER; }
            else if (sName.CompareTo("switchhook") == 0) { return TYPE.SWITCHHOOK; }
            else if (sName.CompareTo("headset") == 0) { return TYPE.HEADSET; }
            else if (sName.CompareTo("remote headset offhook") == 0) { return TYPE.REMOTE_HEADSET_OFFHOOK; }
            else if (sName.CompareTo("remote headset onhook") == 0) { return TYPE.REMOTE_HEADSET_ONHOOK; }
            else if (sName.CompareTo("volume up") == 0) { return TYPE.VOLUME_UP; }
            else if (sName.CompareTo("volume down") == 0) { return TYPE.VOLUME_DOWN; }
            else if (sName.CompareTo("mute") == 0) { return TYPE.MUTE; }
            else if (sName.CompareTo("num 0") == 0) { return TYPE.NUM_0; }
            else if (sName.CompareTo("num 1") == 0) { return TYPE.NUM_1; }
            else if (sName.CompareTo("num 2") == 0) { return TYPE.NUM_2; }
            else if (sName.CompareTo("num 3") == 0) { return TYPE.NUM_3; }
            else if (sName.CompareTo("num 4") == 0) { return TYPE.NUM_4; }
            else if (sName.CompareTo("num 5") == 0) { return TYPE.NUM_5; }
            else if (sName.CompareTo("num 6") == 0) { return TYPE.NUM_6; }
            else if (sName.CompareTo("num 7") == 0) { return TYPE.NUM_7; }
            else if (sName.CompareTo("num 8") == 0) { return TYPE.NUM_8; }
            else if (sName.CompareTo("num 9") == 0) { return TYPE.NUM_9; }
            else if (sName.CompareTo("num star") == 0) { return TYPE.NUM_STAR; }
            else if (sName.CompareTo("num pound") == 0) { return TYPE.NUM_POUND; }
            else if (sName.CompareTo("softkey 1") == 0) { return TYPE.SOFTKEY_1; }
            else if (sName.CompareTo("softkey 2") == 0) { return TYPE.SOFTKEY_2; }
            else if (sName.CompareTo("softkey 3") == 0) { return TYPE.SOFTKEY_3; }
            else if (sName.CompareTo("softkey 4") == 0) { return TYPE.SOFTKEY_4; }
            else if (sName.CompareTo("auxkey 1") == 0) { return TYPE.AUXKEY_1; }
            else if (sName.CompareTo("auxkey 2") == 0) { return TYPE.AUXKEY_2; }
            else if (sName.CompareTo("auxkey 3") == 0) { return TYPE.AUXKEY_3; }
            else if (sName.CompareTo("auxkey 4") == 0) { return TYPE.AUXKEY_4; }
            else if (sName.CompareTo("auxkey 5") == 0) { return TYPE.AUXKEY_5; }
            else if (sName.CompareTo("auxkey 6") == 0) { return TYPE.AUXKEY_6; }
            else if (sName.CompareTo("auxkey 7") == 0) { return TYPE.AUXKEY_7; }
            else if (sName.CompareTo("auxkey 8") == 0) { return TYPE.AUXKEY_8; }
            else if (sName.CompareTo("aux shift") == 0) { return TYPE.AUX_SHIFT; }
            else if (sName.CompareTo("line 1") == 0) { return TYPE.LINE_1; }
            else if (sName.CompareTo("line 2") == 0) { return TYPE.LINE_2; }
            else if (sName.CompareTo("line 3") == 0) { return TYPE.LINE_3; }
            else if (sName.CompareTo("line 4") == 0) { return TYPE.LINE_4; }
            else if (sName.CompareTo("line 5") == 0) { return TYPE.LINE_5; }
            else if (sName.CompareTo("line 6") == 0) { return TYPE.LINE_6; }
            else if (sName.CompareTo("delete") == 0) { return TYPE.DELETE;}
            else if (sName.CompareTo("page up") == 0) { return TYPE.PAGE_UP;}
            else if (sName.CompareTo("page down") == 0) { return TYPE.PAGE_DOWN; }
            else return TYPE.UNDEFINED;
        }
    }

}
