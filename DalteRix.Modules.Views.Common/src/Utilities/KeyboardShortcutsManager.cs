using System.Collections.Generic;
using System.Windows.Input;
using DalteRix.Modules.Views.Common.Events;
using Flare.Framework.Enums;

namespace DalteRix.Modules.Views.Common.Utilities
{
    /// <summary>
    /// The application-wide keyboard shortcuts that the shell handles. Shortcuts of single views
    /// (contact search, fan navigation, ...) are handled by those views and are not defined here.
    /// </summary>
    public static class KeyboardShortcutsManager
    {
        /// <summary>
        /// Keyed by the exact key and modifier set, so Ctrl+M and Ctrl+Shift+M are separate
        /// shortcuts. Every access locks the dictionary itself.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<Key, ModifierKeys>, ApplicationKeyboardShortcuts> definedShortcuts =
            new Dictionary<KeyValuePair<Key, ModifierKeys>, ApplicationKeyboardShortcuts>();

        /// <summary>
        /// Defines the shortcuts; until then no key is a shortcut.
        /// </summary>
        public static void Initialize()
        {
            lock (definedShortcuts)
            {
                // Clearing first makes a repeated call leave exactly this table, with no shortcut
                // kept from an earlier call.
                definedShortcuts.Clear();
                // Define overwrites, so a key and modifier pair given twice here keeps only the
                // later shortcut.
                Define(Key.V, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.OpenSelfView);
                Define(Key.V, ModifierKeys.Control | ModifierKeys.Alt, ApplicationKeyboardShortcuts.OpenSelfViewAlternate);
                Define(Key.M, ModifierKeys.Control, ApplicationKeyboardShortcuts.Mute);
                Define(Key.M, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.MuteAlternate);
                Define(Key.H, ModifierKeys.Control, ApplicationKeyboardShortcuts.Hold);
                Define(Key.H, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.Hold2);
                Define(Key.H, ModifierKeys.Control | ModifierKeys.Alt, ApplicationKeyboardShortcuts.Hold3);
                Define(Key.Up, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.VolumeUp);
                Define(Key.Down, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.VolumeDown);
                Define(Key.A, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.AdjustVolume);
                Define(Key.I, ModifierKeys.Control | ModifierKeys.Shift, ApplicationKeyboardShortcuts.IncomingCall);
            }
        }

        /// <summary>
        /// The shortcut of the key press, or None.
        /// </summary>
        public static ApplicationKeyboardShortcuts GetDefinedShortcut(KeyboardShortcutData keyboardInput)
        {
            ApplicationKeyboardShortcuts shortcut;
            lock (definedShortcuts)
            {
                // Extra modifiers give no match: Ctrl+Alt+M is None, not Mute.
                if (definedShortcuts.TryGetValue(new KeyValuePair<Key, ModifierKeys>(keyboardInput.Key, keyboardInput.ModifierKey), out shortcut))
                    return shortcut;
            }
            return ApplicationKeyboardShortcuts.None;
        }

        /// <summary>
        /// Callers must hold the lock on definedShortcuts.
        /// </summary>
        private static void Define(Key key, ModifierKeys modifiers, ApplicationKeyboardShortcuts shortcut)
        {
            definedShortcuts[new KeyValuePair<Key, ModifierKeys>(key, modifiers)] = shortcut;
        }
    }
}
