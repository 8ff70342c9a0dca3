using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Input;

namespace SpotlightView.Utility
{
    /// <summary>
    /// Helper class to convert WPF key to unicode
    /// </summary>
    class KeyConverter
    {
        #region private members

        // Virtual key map type required by converter
        private const uint virtualKeyToChar = 2;

        #endregion

        #region Pinvoke methods

        /// <summary>
        /// Win32 Function to convert the specific Virtual Code to Unicode
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int ToUnicode(
            uint wVirtKey,
            uint wScanCode,
            byte[] lpKeyState,
            [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder pwszBuff,
            int cchBuff,
            uint wFlags
            );

        /// <summary>
        /// Win32 function to get the keyboard state
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetKeyboardState(byte[] lpKeyboardState);

        /// <summary>
        /// Win32 function to map Virtual code to character
        /// </summary>
        [DllImport("user32.dll")]
        public static extern uint MapVirtualKey(uint uCode, uint virtualKeyToChar);

        #endregion

        #region public methods

        /// <summary>
        /// Converts WPF Key to Unicode character
        /// </summary>
        /// <param name="keyPressed"></param>
        /// <returns></returns>
        public static char GetCharacterFromKeyPressed(Key keyPressed)
        {
            // A space is returned whenever no single character results, including for dead keys
            // and keys with no translation.
            char receivedCharacter = ' ';           
            //get the virtual code from the wpf key
            uint virtualKeyCode = (uint)KeyInterop.VirtualKeyFromKey(keyPressed);

            // GetKeyboardState needs exactly 256 entries, one per virtual key, so Shift and Caps
            // Lock affect the character returned.
            byte[] keyboardState = new byte[256];
            GetKeyboardState(keyboardState);

            uint cleanKeyCode = MapVirtualKey(virtualKeyCode, virtualKeyToChar);

            // Two slots are enough for a surrogate pair or for a held dead-key character plus the
            // typed one.
            StringBuilder buff = new StringBuilder(2);

            // Passing buff.Capacity as the length keeps ToUnicode inside the two-slot buffer.
            int result = ToUnicode(virtualKeyCode, cleanKeyCode, keyboardState, buff, buff.Capacity, 0);

            switch (result)
            {
                case -1: // dead key
                    break;
                case 0:// no translation for key
                    break;
                case 1: // one character placed into the buffer
                    receivedCharacter = buff[0];
                    break;
                // Only the first character is kept; a second one, such as the low half of a
                // surrogate pair, is dropped.
                default: // Multiple characters placed into the buffer. 
                    receivedCharacter = buff[0];
                    break;
            }
            return receivedCharacter;
        }

        #endregion
    }
}
