using System.Windows.Input;

namespace DalteRix.Modules.Views.Common.Utilities
{
    /// <summary>
    /// Turns a key press into the dial tone it stands for.
    /// </summary>
    public static class KeyEventArgsToDTMFKeyStringConverter
    {
        /// <summary>
        /// "0"-"9", "*" or "#" for the digit keys (top row or keypad), Shift+8 and the keypad
        /// multiply key, Shift+3; null for any other key or when Ctrl or Alt is held.
        /// </summary>
        public static string ConvertKeyToString(KeyboardDevice keyboardDevice, Key key)
        {
            return ConvertKeyToString(keyboardDevice.Modifiers, key);
        }

        internal static string ConvertKeyToString(ModifierKeys modifiers, Key key)
        {
            if ((modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) != 0)
                return null;

            bool shift = (modifiers & ModifierKeys.Shift) != 0;
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
                return ((int)(key - Key.NumPad0)).ToString();
            if (key == Key.Multiply)
                return "*";
            if (key >= Key.D0 && key <= Key.D9)
            {
                if (!shift)
                    return ((int)(key - Key.D0)).ToString();
                if (key == Key.D8)
                    return "*";
                if (key == Key.D3)
                    return "#";
            }
            return null;
        }
    }
}
